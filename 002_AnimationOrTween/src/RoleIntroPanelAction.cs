using UnityEngine;

public class RoleIntroPanelAction : PanelBase {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
    {
		
		// Only CloseButton is handled; clicks on anything else do nothing.
		switch (transform.name)
		{
		case "CloseButton":
			NavigatorPanel.openPanel();
			RoleIntroPanel.closePanel();
			break;
		default:
			break;
		}
	}
}
