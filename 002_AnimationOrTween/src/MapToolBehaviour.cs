/*
 * Lays out this object's children in an editor-visible grid of column_count columns, centred on
 * the object's local origin. The layout runs each frame, in the editor too, while lockNow is set,
 * or once when repositionNow is set, which the layout then clears.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MapToolBehaviour : MonoBehaviour
{
    #region Editor
    public MapToolType type;
    public int column_count = 1;
    public float speed_ratio = 1;
    public float speed_y_ratio = 1;
    #endregion

    public bool repositionNow;
    public bool lockNow;

    public float cell_width;
    public float cell_height;
    public float ori_y;

    // Use this for initialization
    void Start()
    {
        ori_y = this.transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (lockNow || repositionNow)
            reposition();
    }

    void reposition()
    {
        // Integer division, so a partial last row is not counted: 7 children in 3 columns give
        // row_count 2, and the seventh child sits below the centred block.
        int row_count = this.transform.childCount / column_count;
        float wid = cell_width * column_count;
        float hig = cell_height * row_count;

        for (int i = 0; i < this.transform.childCount; ++i)
        {
            var child = this.transform.GetChild(i);

            int col = i % column_count;
            int row = i / column_count;

            // Cell centres are measured from the top-left corner. With 6 children, 3 columns and
            // 10x10 cells, wid is 30 and hig is 20, so child 4 (col 1, row 1) lands at x = -15 +
            // 10 + 5 = 0 and y = 10 - 10 - 5 = -5.
            child.transform.localPosition = new Vector3(-wid / 2 + cell_width * col + cell_width / 2, hig / 2 - cell_height * row - cell_height / 2, 0);
            child.transform.localScale = Vector3.one;
        }

        this.repositionNow = false;
    }
}
