/*
 * Controls one cell of the area map. init records the area and scene id, hides the Point marker
 * and starts check every 0.05 s. update, called from MapPanel.refresh, highlights the cell and
 * shows the marker when SceneCore.instance.area_scene has this id, and makes the cell MapPanel's
 * current cell. While the player is in the cell, check moves the marker to the hero's relative
 * spot and shifts the cell by the opposite amount, so the marker stays at the map's origin and the
 * other cells, parented to this one, follow.
 */
using System;
using UnityEngine;
using Schemas;

/// <summary>
/// 地图单元格脚本
/// </summary>
public class MapPanelCellAction : MonoBehaviour 
{
    public SceneChangeConfigAreaScene raw_data;
    public int id;
    // 区域
    public int area;
    // 定位点
    private Transform pointTrans;
    protected Boolean is_in_cell = false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void check() 
    {
        // Skips the update until a scene and its area scene exist.
        if (SceneCore.instance == null || SceneCore.instance.area_scene == null) 
        {
            return;
        }
        if (is_in_cell) 
        {
            UISprite spriteBg = transform.Find("Bg").GetComponent<UISprite>();
            float boundsCellwidth = spriteBg.drawingDimensions.z - spriteBg.drawingDimensions.x;
            float boundsCellheight = spriteBg.drawingDimensions.w - spriteBg.drawingDimensions.y;

            Transform player = Game.hero.transform;
            // X is already a -0.5..0.5 fraction, as the scene runs from -width/2 to width/2; Y is
            // shifted by -0.5 so the scene's middle maps to the cell centre.
            float posX = player.localPosition.x / SceneCore.instance.data.width;
            // Example: for a cell 100 high, a scene 600 high and the hero at y 450, posY is 0.25
            // and pointY is 25, so the marker goes to +25 and the cell to -25.
            float posY = player.localPosition.y / SceneCore.instance.data.height - 0.5f;

            float pointX = boundsCellwidth * posX;
            float pointY = posY * boundsCellheight;

            pointTrans.localPosition = new Vector3(pointX, pointY, 0);
            transform.localPosition = new Vector3(-pointX, -pointY, 0);

            
        }
    }

    public void update() 
    {
        if (SceneCore.instance.area_scene.Id == id)
        {
            is_in_cell = true;
            UISprite spriteBg = transform.Find("Bg").GetComponent<UISprite>();
            pointTrans.gameObject.SetActive(true);
            spriteBg.color = new Color(0.36078432f, 1, 1, 1);
            MapPanel.instance.activeCell(this);
        }
        else 
        {
            is_in_cell = false;
            UISprite spriteBg = transform.Find("Bg").GetComponent<UISprite>();
            pointTrans.gameObject.SetActive(false);
            spriteBg.color = new Color(1, 1, 1, 1);
        }
    }

    public void init(int area, int id, SceneChangeConfigAreaScene raw_data, MapCellDir dir)
    {
        this.area = area;
        this.id = id;
        this.raw_data = raw_data;

        pointTrans = transform.Find("Point");
        pointTrans.gameObject.SetActive(false);

        this.InvokeRepeating("check", 0.05f, 0.05f);
    }
}
