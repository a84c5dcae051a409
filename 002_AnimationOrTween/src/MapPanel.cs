/*
 * Shows the map of the area the player is in and keeps it centred on the player. update looks up
 * the area of the current scene id. When that area differs from the one on screen, it destroys the
 * old area's cell list, replays the region banner tweens and creates prefab/ui/map/<area>, giving
 * each child a MapPanelCellAction whose id is the child's name. refresh lets each cell mark
 * itself, and the cell holding the player calls activeCell, which parents every other cell to it
 * so that moving that cell moves the whole map. MapPanelCellTool is an editor context-menu helper
 * that rebuilds the link markers inside each cell from the scene-change config.
 */
using System.Collections.Generic;
using System;
using Schemas;
using UnityEngine;

public class MapPanel : PanelBase {

    public static MapPanel instance;

    protected MapPanelCellAction current_cell;
    protected List<MapPanelCellAction> cells = new List<MapPanelCellAction>();

    /// <summary>
    /// Holds the area whose cell list is on screen; it starts at 0, so the first update with a
    /// nonzero area builds the list.
    /// </summary>
    public int current_area;

    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void activePanel() {
        base.activePanel();

        isModel = false;
        update();
    }

    public override void deactivePanel() {
        base.deactivePanel();

    }

    public void update() 
    {
        int area = 0;
        SceneChangeConfigData.getInstance().getChangeSceneInfoById(GamePlayerManager.getInstance().CurPlayer.mIsceneID, out area);
        // When the area is unchanged, the cells are kept and only refreshed.
        if (current_area == area) 
        {
            refresh();
            return;
        }
        // The old list is named after the old area, and DestroyImmediate removes it at once rather
        // than at the end of the frame.
        Transform list = transform.Find("Panel/MapList/List/" + current_area.ToString());
        if (list != null) 
        {
            GameObject.DestroyImmediate(list.gameObject);
        }

        current_area = area;

        // Only areas 10, 20 and 30 change the region sprite; any other area keeps the current one.
        if (current_area == 10)
        {
            setChildSpriteName("Panel/Region", "Regional1", true);
        }
        else if (current_area == 20)
        {
            setChildSpriteName("Panel/Region", "Regional2", true);
        }
        else if (current_area == 30)
        {
            setChildSpriteName("Panel/Region", "Regional3", true);
        }

        // Resetting and re-enabling the tweens replays the banner fade and scale, which happens
        // only when the area changes.
        transform.Find("Panel/Region").GetComponent<TweenAlpha>().ResetToBeginning();
        transform.Find("Panel/Region").GetComponent<TweenAlpha>().enabled = true;
        transform.Find("Panel/Region").GetComponent<TweenScale>().ResetToBeginning();
        transform.Find("Panel/Region").GetComponent<TweenScale>().enabled = true;

        cells.Clear();


        GameObject area_list = addChildGameObject(transform.Find("Panel/MapList/List"), "prefab/ui/map/" + current_area, current_area.ToString());
        for (int i = 0; i < area_list.transform.childCount; i++) 
        {
            Transform child = area_list.transform.GetChild(i);
            // Each child's name must parse as an integer scene id, or int.Parse throws.
            int id = int.Parse(child.transform.name);
            MapPanelCellAction cell = child.gameObject.AddComponent<MapPanelCellAction>();
            cell.init(current_area, id, null, MapCellDir.Right);
            cells.Add(cell);
        }

        refresh();
    }

    /// <summary>
    /// Before regrouping, the other cells go back to the old current cell's parent, which is the
    /// area list. After an area change the old cell has been destroyed and Unity's == treats it as
    /// null, so this step is skipped.
    /// </summary>
    public void activeCell(MapPanelCellAction cell) 
    {
        if (current_cell != null) 
        {
            for (int i = 0; i < cells.Count; i++) 
            {
                if (cells[i] != current_cell) 
                {
                    cells[i].transform.parent = current_cell.transform.parent;
                }
            }
        }
        current_cell = cell;
        for (int i = 0; i < cells.Count; i++)
        {
            if (cells[i] != current_cell)
            {
                cells[i].transform.parent = current_cell.transform;
            }
        }
    }

    public Transform findCell(int scene_id) {
        // Finds the cell by scene id; when no cell has that id, Find returns null and .transform
        // throws.
        return cells.Find(obj => obj.id == scene_id).transform;
    }

    public void refresh() 
    {
        for (int i = 0; i < cells.Count; i++) 
        {
            cells[i].update();
        }
    }

    /// <summary>
    /// Hides the map by scaling it to zero, which leaves the object and its cells active.
    /// </summary>
    public void show(Boolean show = true) 
    {
        if (show)
        {
            transform.localScale = Vector3.one;
        }
        else
        {
            transform.localScale = Vector3.zero;
        }
    }
}


public class MapPanelCellTool : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Cell width and height come from the Bg sprite's drawingDimensions (z minus x, w minus y).
    /// Each link sits 48 units left or right of centre, at a height scaled from its Change y
    /// against the scene Height and shifted by half so that mid-scene lands at the cell centre. One
    /// link goes right; two go left then right; three go left, right, right; any other count adds
    /// none.
    /// </summary>
    void genCell(Transform cell, SceneChangeConfigAreaScene change_scene, SceneConfigScenes scene)
    {
        UISprite spriteBg = cell.transform.Find("Bg").GetComponent<UISprite>();
        float boundsCellwidth = spriteBg.drawingDimensions.z - spriteBg.drawingDimensions.x;
        float boundsCellheight = spriteBg.drawingDimensions.w - spriteBg.drawingDimensions.y;

        if (change_scene.Change.Length == 1)
        {
            GameObject obj = PanelBase.addChildGameObject(cell.transform.Find("Link"), "prefab/ui/map/CellLinkHori", change_scene.Change[0].GoToScene.ToString());
            obj.transform.localPosition = new Vector3(48, (change_scene.Change[0].y / scene.Height - 0.5f) * boundsCellheight, 0);
        }
        else if (change_scene.Change.Length == 2)
        {
            GameObject obj = PanelBase.addChildGameObject(cell.transform.Find("Link"), "prefab/ui/map/CellLinkHori", change_scene.Change[0].GoToScene.ToString());
            obj.transform.localPosition = new Vector3(-48, (change_scene.Change[0].y / scene.Height - 0.5f) * boundsCellheight, 0);
            obj = PanelBase.addChildGameObject(cell.transform.Find("Link"), "prefab/ui/map/CellLinkHori", change_scene.Change[1].GoToScene.ToString());
            obj.transform.localPosition = new Vector3(48, (change_scene.Change[1].y / scene.Height - 0.5f) * boundsCellheight, 0);
        }
        else if (change_scene.Change.Length == 3)
        {
            GameObject obj = PanelBase.addChildGameObject(cell.transform.Find("Link"), "prefab/ui/map/CellLinkHori", change_scene.Change[0].GoToScene.ToString());
            obj.transform.localPosition = new Vector3(-48, (change_scene.Change[0].y / scene.Height - 0.5f) * boundsCellheight, 0);
            obj = PanelBase.addChildGameObject(cell.transform.Find("Link"), "prefab/ui/map/CellLinkHori", change_scene.Change[1].GoToScene.ToString());
            obj.transform.localPosition = new Vector3(48, (change_scene.Change[1].y / scene.Height - 0.5f) * boundsCellheight, 0);
            obj = PanelBase.addChildGameObject(cell.transform.Find("Link"), "prefab/ui/map/CellLinkHori", change_scene.Change[2].GoToScene.ToString());
            obj.transform.localPosition = new Vector3(48, (change_scene.Change[2].y / scene.Height - 0.5f) * boundsCellheight, 0);
        }
    }

    [ContextMenu("Execute")]
    public void ExecuteInEditor()
    {
        // Runs from the component's context menu. The object must be named after its area number,
        // and each cell child after its scene id. Scenes without config or without a cell are
        // skipped, and each cell's old links are cleared before the new ones are made.
        int area = int.Parse(transform.name);
        SceneChangeConfigAreaScene[] change_scenes = SceneChangeConfigData.getInstance().getAllScenesByArea(area);
        for (int i = 0; i < change_scenes.Length; i++)
        {
            SceneConfigScenes scene = SceneChangeConfigData.getInstance().getSceneByid(change_scenes[i].Id);
            if (scene == null) continue;
            Transform cell = transform.Find(scene.Id.ToString());
            if (cell == null) continue;
            PanelBase.clearListChildGameObjects(cell.Find("Link"));
            genCell(cell, change_scenes[i], scene);
        }
    }
}
