using UnityEngine;

/// <summary>
/// Matches by substring, so names like 8_PackageCenterButton still match; the order matters if one
/// name contains another.
/// </summary>
public class NavigatorPanelAction : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (name.Contains("TaskButton"))
        {
            transform.Find("Icon").gameObject.SetActive(TopMenuPanelAction.hasTaskFinished);
        }
	}
	
	void OnClick() {
		string panelname = transform.name;
		// Each entry closes the menu first, which saves data and restores time before the target
		// panel opens.
		if (panelname.Contains("EquipButton")) {
			NavigatorPanel.closePanel();
			EquipPanel.openPanel();
		}
		else if (panelname.Contains("BagButton")) {
			NavigatorPanel.closePanel();
			BagPanel.openPanel();
		}
		else if (panelname.Contains("MagicButton")) {
			NavigatorPanel.closePanel();
			MagicPanel.openPanel();
		}
        else if (panelname.Contains("ForgeButton"))
        {
            NavigatorPanel.closePanel();
            ForgePanel.openPanel();
        }
        else if (panelname.Contains("PropButton"))
        {
            NavigatorPanel.closePanel();
            PropsPanel.openPanel();
		}
		else if (panelname.Contains("TaskButton")) {
			NavigatorPanel.closePanel();
			TaskPanel.openPanel();
		}
		else if (panelname.Contains("StrengthenButton")) {
			NavigatorPanel.closePanel();
			StrengthenPanel.openPanel();
		}
        else if (panelname.Contains("SetButton"))
        {
            NavigatorPanel.closePanel();
            SystemSettingPanel.openPanel();
        }
        else if (panelname.Contains("RoleButton"))
        {
            NavigatorPanel.closePanel();
            RoleIntroPanel.openPanel();
        }
        else if (panelname.Contains("ShopButton"))
        {
            NavigatorPanel.closePanel();
            ShopPanel.openPanel();
        }
        else if (panelname.Contains("PackageCenter"))
        {
            NavigatorPanel.closePanel();
            WeekPanel.openPanel();
        }
        else if (panelname.Contains("CloseButton")) {
			NavigatorPanel.closePanel();
		}
        else if (panelname.Contains("HelpButton"))
        {
            NavigatorPanel.closePanel();
            HelpPanel.openPanel();
        }
	}
}
