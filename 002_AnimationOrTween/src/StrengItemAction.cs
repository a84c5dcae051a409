/*
 * Holds the equipment entry for one list row and, when clicked, passes the row and that entry to
 * StrengthenPanel.clickItem.
 */
using UnityEngine;

public class StrengItemAction : PanelBase {

	//右侧列表点击该装备则刷新信息面板
	
	public ItemInfo itemData;
	public bool localFlag;//标识是否本地装备栏,true本地栏,false装备栏
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnClick () 
	{
		StrengthenPanel.instance.clickItem(transform, itemData);
	}




}
