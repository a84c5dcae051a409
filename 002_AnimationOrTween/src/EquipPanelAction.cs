/*
 * Click handler for the equipment panel's buttons; the object's exact name selects equip, unequip,
 * or close, which reopens the navigator.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipPanelAction : PanelBase 
{
	private static Dictionary<string,int> ht;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnClick()
	{
		switch(transform.name)
		{
		case "EquipBtn":
			EquipPanel.instance.clickEquipBtn();
			break;
		case "UnEquipBtn":
			EquipPanel.instance.clickUnEquipBtn();
			break;
		case "CloseButton":
            NavigatorPanel.openPanel();
            EquipPanel.closePanel();
			break;
		}
	}
}
