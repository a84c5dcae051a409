/*
 * Routes clicks on the bag's tabs and buttons to BagPanel by the clicked GameObject's name, so one
 * script serves every control.
 */
using UnityEngine;
using System.Collections.Generic;

public class BagPanelAction : PanelBase
{
    private static Dictionary<string, int> hs;

    void Start()
    {
    }
    // Update is called once per frame

    void Update()
    {
    }

    void OnClick()
    {
        // Tab toggles pass reopen as true, which resets the selection and scroll position for the
        // new category; unknown names are ignored.
        switch (transform.name)
        {
            case "EquipToggle":
                BagPanel.instance.refreshPanel(BackpackType.Equip,true);
                break;
            case "MagicToggle":
                BagPanel.instance.refreshPanel(BackpackType.Magic,true);
                break;
            case "PropsToggle":
                BagPanel.instance.refreshPanel(BackpackType.Props,true);
                break;
            case "MaterialToggle":
                BagPanel.instance.refreshPanel(BackpackType.Material,true);
                break;
            case "EquipBtn":
                BagPanel.instance.clickEquipBtn();
                break;
            case "UseBtn":
                BagPanel.instance.clickUseBtn();
                break;
            // Opens the navigator before closing the bag.
            case "CloseButton":                
                NavigatorPanel.openPanel();
                BagPanel.closePanel();
                break;
            default:
                break;
        }        
    }
}
