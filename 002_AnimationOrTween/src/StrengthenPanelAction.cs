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
        string strTmp = transform.name;
        if (strTmp.Contains("StrengthenBtn"))
        {
            //强化按钮
            StrengthenPanel.instance.clickStrengthenBtn();

        }
        else if (strTmp.Contains("CloseButton"))
        {
            StrengthenPanel.closePanel();
        }
    }
}
