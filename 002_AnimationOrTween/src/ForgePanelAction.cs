/*
 * Routes clicks by a substring of the object's name: ForgeBtn forges the current selection, and
 * CloseButton closes the forge panel.
 */
using System;
using UnityEngine;

public class ForgePanelAction :  PanelBase 
{

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnClick()
	{
        Debug.Log("ForgePanelAction OnClick");

		string curValue = transform.name;
		if(curValue.Contains("ForgeBtn") )
		{
			ForgePanel.instance.clickForgeBtn();
		}
        else if (curValue.Contains("CloseButton"))
        {
            ForgePanel.closePanel();
        }
	}
}
