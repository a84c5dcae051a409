// Stands in for NGUI's UIPanel, UIAnchor and UIScrollView: draw order, clipping offset and fading of a group of widgets.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    // Enabled panels, as NGUI keeps them.
    public static List<UIPanel> list = new List<UIPanel>();

    [SerializeField] protected float mAlpha = 1f;
    [SerializeField] protected int mDepth = 0;
    [SerializeField] protected Vector2 mClipOffset;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // Nearest panel on t or above it, other than self.
    public static UIPanel Find(Transform t, Object self = null)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null && p != self) return p;
        }
        return null;
    }
}

// Keeps a widget placed against a container; only the container is kept here.
public class UIAnchor : MonoBehaviour
{
    public GameObject container;
}

// A dragged list inside a clipped panel; ResetPosition scrolls back to where it started.
public class UIScrollView : MonoBehaviour
{
    bool mInit;
    Vector3 mStartPosition;
    Vector2 mStartClipOffset;

    void Awake()
    {
        mInit = true;
        mStartPosition = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) mStartClipOffset = panel.clipOffset;
    }

    public void ResetPosition()
    {
        if (!mInit) Awake();
        transform.localPosition = mStartPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = mStartClipOffset;
    }
}
