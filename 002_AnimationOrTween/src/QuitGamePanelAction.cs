using UnityEngine;

/// <summary>
/// Routes a button click to the quit panel by the button's object name.
/// </summary>
public class QuitGamePanelAction : MonoBehaviour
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
		// Names must match the child names in the panel exactly.
		switch (transform.name) {
		case "CancelBtn":
			QuitGamePanel.instance.cancle ();
			break;		
		case "ConfirmBtn":
			QuitGamePanel.instance.confirmQuitGame ();
			break;


		}
	}
}
