// Stands in for NGUI's UICamera: the UI camera registry and the touch entry that sends NGUI's event messages.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always }

    public class MouseOrTouch
    {
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    // Enabled UI cameras, the first one handling events.
    public static List<UICamera> list = new List<UICamera>();

    // The touch being handled (a handler may set its clickNotification to None to cancel the click).
    public static MouseOrTouch currentTouch = new MouseOrTouch();

    public static Camera mainCamera
    {
        get { return list.Count > 0 ? list[0].GetComponent<Camera>() : null; }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // A touch reaches an object only when it is active in the hierarchy and has an enabled collider.
    static bool Touchable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        return col != null && col.enabled;
    }

    static void Begin(GameObject go)
    {
        currentTouch = new MouseOrTouch();
    }

    // Taps the object: sends it OnClick as a touch would. False when the touch cannot reach it.
    public static bool Click(GameObject go)
    {
        if (!Touchable(go)) return false;
        Begin(go);
        if (currentTouch.clickNotification != ClickNotification.None)
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    // Puts a finger down on the object (pressed) or lifts it: sends it OnPress(pressed) as a touch would.
    public static bool Press(GameObject go, bool pressed)
    {
        if (!Touchable(go)) return false;
        Begin(go);
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    // Moves a finger held on the object by delta screen pixels: sends it OnDrag(delta) as a touch would.
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!Touchable(go)) return false;
        Begin(go);
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
