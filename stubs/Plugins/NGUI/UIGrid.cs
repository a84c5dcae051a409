// Stands in for NGUI's UIGrid: lays out its active children in cells, optionally sorted (the hierarchy order stays).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    void Start()
    {
        Reposition();
    }

    // Cells run left to right (Horizontal) or top to bottom (Vertical) from the grid's origin,
    // wrapping after maxPerLine (0 = never).
    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) children.Add(t);
        }
        if (sorting == Sorting.Alphabetic) children = children.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
        else if (sorting == Sorting.Horizontal) children = children.OrderBy(t => t.localPosition.x).ToList();
        else if (sorting == Sorting.Vertical) children = children.OrderByDescending(t => t.localPosition.y).ToList();

        int x = 0, y = 0;
        foreach (Transform t in children)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
