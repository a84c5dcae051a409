// Stands in for NGUI's NGUITools: the helpers the game calls.
using UnityEngine;

public static class NGUITools
{
    // Fits the object's box collider to its widget.
    public static void UpdateWidgetCollider(GameObject go)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        UIWidget widget = go.GetComponent<UIWidget>();
        if (box == null || widget == null) return;
        Vector4 d = widget.drawingDimensions;
        box.size = new Vector3(d.z - d.x, d.w - d.y, 0f);
    }

    // Raises the panels under go above every other panel, keeping their order among themselves.
    public static void BringForward(GameObject go)
    {
        if (go == null) return;
        UIPanel[] mine = go.GetComponentsInChildren<UIPanel>();
        if (mine.Length == 0) return;
        int top = int.MinValue, low = int.MaxValue;
        foreach (UIPanel p in UIPanel.list)
            if (System.Array.IndexOf(mine, p) < 0) top = Mathf.Max(top, p.depth);
        foreach (UIPanel p in mine) low = Mathf.Min(low, p.depth);
        if (top == int.MinValue || low > top) return;
        int shift = top + 1 - low;
        foreach (UIPanel p in mine) p.depth += shift;
    }

    // World corners of the camera's view: bottom-left, top-left, top-right, bottom-right.
    public static Vector3[] GetWorldCorners(Camera cam)
    {
        return new Vector3[]
        {
            cam.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)),
            cam.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)),
            cam.ViewportToWorldPoint(new Vector3(1f, 1f, 0f)),
            cam.ViewportToWorldPoint(new Vector3(1f, 0f, 0f)),
        };
    }
}
