// Stands in for NGUI's UIGrid: lays out its active children in cells, optionally sorted (the hierarchy order stays).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Sorting { None, Alphabetic }

    public Sorting sorting = Sorting.None;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    void Start()
    {
        Reposition();
    }

    // Active cells run left to right in one row from the grid's origin.
    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf) children.Add(t);
        }
        if (sorting == Sorting.Alphabetic) children = children.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();

        int x = 0;
        foreach (Transform t in children)
            t.localPosition = new Vector3(cellWidth * x++, 0f, t.localPosition.z);
    }
}
