using UnityEngine;

public class TalkPanelAction : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only NextButton is handled; other names do nothing.
	/// </summary>
	void OnClick() {
		switch (transform.name) {
		case "NextButton":
			TalkPanel.instance.next();
			break;
		}
	}
}
