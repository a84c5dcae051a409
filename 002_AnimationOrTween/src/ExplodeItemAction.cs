/*
 * Row component whose click sends its stored item to the explode panel's selection.
 */
using UnityEngine;

public class ExplodeItemAction : PanelBase 
{

    public ItemInfo itemData;
    public bool localFlag = false;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnClick()
	{
        ExplodePanel.instance.clickItem(transform, itemData);
	}

    
}
