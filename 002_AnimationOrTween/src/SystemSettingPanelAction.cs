/*
 * Maps clicks on settings buttons, by object name, to SystemSettingPanel. CloseButton and
 * BackGameBtn reopen NavigatorPanel and close the panel, and the other names call the matching
 * toggle, guide or quit method.
 */
using UnityEngine;

public class SystemSettingPanelAction : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
        switch (transform.name)
        {
			// Both names share this branch, which opens NavigatorPanel before closing the panel.
			case "CloseButton":
			case "BackGameBtn":
				NavigatorPanel.openPanel();
				SystemSettingPanel.closePanel();
				break;
            case "PadTipsBtn":
                SystemSettingPanel.instance.PadTips();
                break;
            case "MusicBtn":
                SystemSettingPanel.instance.MusicSetting();
                break;
            case "QuitGameBtn":
                SystemSettingPanel.instance.QuitGame();
                break;
            case "SoundEffectBtn":
                SystemSettingPanel.instance.SoundEffectSetting();
                break;
        }
	}
}
