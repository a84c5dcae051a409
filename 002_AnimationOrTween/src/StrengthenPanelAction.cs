/*
 * Forwards clicks by object name. A name containing StrengthenBtn runs
 * StrengthenPanel.instance.clickStrengthenBtn, and one containing CloseButton closes the panel.
 * Because Contains is used, longer names that include either part match too.
 */
using UnityEngine;

public class StrengthenPanelAction : PanelBase
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    void OnClick()
    {
        Debug.Log("StrengthenPanelAction OnClick");
        string buttonName = transform.name;
        if (buttonName.Contains("StrengthenBtn"))
        {
            //强化按钮
            StrengthenPanel.instance.clickStrengthenBtn();

        }
        else if (buttonName.Contains("CloseButton"))
        {
            StrengthenPanel.closePanel();
        }
    }
}
