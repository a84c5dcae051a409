/*
 * Routes clicks on the props panel's buttons by the clicked object's name: equip and unequip go to
 * the PropsPanel instance, and the close button reopens the navigator before closing the props
 * panel.
 */
using UnityEngine;

public class PropsPanelAction : PanelBase {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
    {
		Debug.Log("PropsPanelAction OnClick");

        string name = transform.name;
        if (name.Equals("EquipBtn"))
        {
            PropsPanel.instance.clickEquipBtn();
        }
        else if (name.Equals("UnEquipBtn"))
        {
            PropsPanel.instance.clickUnEquipBtn();
        }
        else if (name.Equals("CloseButton"))
        {
            NavigatorPanel.openPanel();
            PropsPanel.closePanel();
        }
        else
        {

        }
    }
}
