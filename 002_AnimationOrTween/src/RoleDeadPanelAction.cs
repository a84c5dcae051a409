using UnityEngine;

/// <summary>
/// Routes a death-screen button click to the panel by the button's object name.
/// </summary>
public class RoleDeadPanelAction : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnClick ()
	{
		switch (transform.name) {
		case "ReviveRoleBtn":
			RoleDeadPanel.instance.revive ();
			break;
		case "GoHomeBtn":
			RoleDeadPanel.instance.goHome ();
			break;			
		case "ExitGameBtn":
			RoleDeadPanel.instance.exitGame ();
			break;


		}
	}
}
