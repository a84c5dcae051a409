/*
 * Row component whose click sends its stored material item to the forge panel.
 */
using UnityEngine;

public class ForgeItemAction : PanelBase 
{
    public ItemInfo itemData;
    public bool localFlag = false;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnClick()
	{
        ForgePanel.instance.clickItem(transform, itemData);
	}

}
