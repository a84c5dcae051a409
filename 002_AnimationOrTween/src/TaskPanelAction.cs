using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单击触发
/// </summary>
public class TaskPanelAction : MonoBehaviour {
	
	/// <summary>
	/// Never read or written in this class.
	/// </summary>
	private static Dictionary<string, int> hz = null;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// One handler for every control in the panel, chosen by the GameObject's name; renaming one in
	/// the prefab silently turns off its action.
	/// </summary>
	void OnClick()
	{
		switch (transform.name)
		{
		case "StoryToggle":
			TaskPanel.instance.initPanel(0);
			break;
		case "GrowUpToggle":
			TaskPanel.instance.initPanel(1);
			break;
		case "DailyToggle":
			TaskPanel.instance.initPanel(2);
			break;
		case "RewardBtn":
			TaskPanel.instance.reward();
			break;
		// Closes without opening the navigator, unlike TaskPanel.close().
		case"CloseButton":
			TaskPanel.closePanel();
			break;
		}
	}

}
