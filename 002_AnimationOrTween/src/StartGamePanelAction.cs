using UnityEngine;

/// <summary>
/// Routes a title-screen click by button name; the numeric prefixes are part of the names.
/// </summary>
public class StartGamePanelAction : MonoBehaviour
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
		case "1StartGameBtn":
			StartGamePanel.instance.startGame ();
			break;
		case "2ExitGameBtn":
			StartGamePanel.instance.exitGame ();
			break;


		}
	}
}
