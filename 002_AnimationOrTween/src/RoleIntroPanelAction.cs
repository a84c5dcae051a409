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
		
		string name = transform.name;
		// Only CloseButton is handled; clicks on anything else do nothing.
		switch (name)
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
