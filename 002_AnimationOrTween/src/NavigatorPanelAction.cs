/*
 * Routes clicks on the pause menu's buttons by matching substrings of the button's name. Each
 * match closes the navigator, which saves game data, and then opens its target panel. The tests
 * run in order and the first match wins, so a name holding two keys goes to the earlier branch.
 * The task button also refreshes its badge icon each frame.
 */
using UnityEngine;

public class NavigatorPanelAction : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Only the task button does this, and it copies the flag that TopMenuPanelAction polls
        // every half second.
        if (name.Contains("TaskButton"))
        {
            transform.Find("Icon").gameObject.SetActive(TopMenuPanelAction.hasTaskFinished);
        }
	}
	
	void OnClick() {
		string buttonName = transform.name;
		if (buttonName.Contains("EquipButton")) {
			NavigatorPanel.closePanel();
			EquipPanel.openPanel();
		}
		else if (buttonName.Contains("BagButton")) {
			NavigatorPanel.closePanel();
			BagPanel.openPanel();
		}
		else if (buttonName.Contains("MagicButton")) {
			NavigatorPanel.closePanel();
			MagicPanel.openPanel();
		}
        else if (buttonName.Contains("ForgeButton"))
        {
            NavigatorPanel.closePanel();
            ForgePanel.openPanel();
        }
        else if (buttonName.Contains("PropButton"))
        {
            NavigatorPanel.closePanel();
            PropsPanel.openPanel();
		}
		else if (buttonName.Contains("TaskButton")) {
			NavigatorPanel.closePanel();
			TaskPanel.openPanel();
		}
		else if (buttonName.Contains("StrengthenButton")) {
			NavigatorPanel.closePanel();
			StrengthenPanel.openPanel();
		}
        else if (buttonName.Contains("SetButton"))
        {
            NavigatorPanel.closePanel();
            SystemSettingPanel.openPanel();
        }
        else if (buttonName.Contains("RoleButton"))
        {
            NavigatorPanel.closePanel();
            RoleIntroPanel.openPanel();
        }
        else if (buttonName.Contains("ShopButton"))
        {
            NavigatorPanel.closePanel();
            ShopPanel.openPanel();
        }
        else if (buttonName.Contains("PackageCenter"))
        {
            NavigatorPanel.closePanel();
            WeekPanel.openPanel();
        }
        else if (buttonName.Contains("CloseButton")) {
			NavigatorPanel.closePanel();
		}
        else if (buttonName.Contains("HelpButton"))
        {
            NavigatorPanel.closePanel();
            HelpPanel.openPanel();
        }
	}
}
