/*
 * Row component for the equipment panel: a click forwards its stored item, location and index
 * there.
 */
using UnityEngine;

public class EquipItemAction : PanelBase 
{
    public int index;
    public ItemInfo itemData;
    public LocalType localType;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnClick()
	{
        EquipPanel.instance.clickItem(transform, itemData, localType, index);
	}

}
