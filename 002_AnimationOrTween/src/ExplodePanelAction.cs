/*
 * Routes clicks on the explode panel's controls by a substring of the object's name. The targets
 * are the explode button, the equipment and magic tabs (which switch the listed type and rebuild),
 * and close. The first matching check wins.
 */
using System;
using UnityEngine;

public class ExplodePanelAction : MonoBehaviour 
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {

        string curValue = transform.name;
        if (curValue.Contains("ExplodeBtn"))
        {
            ExplodePanel.instance.clickExplodeBtn();
        }
        else if (curValue.Contains("EquipToggle"))
        {
            ExplodePanel.instance.refreshPanel(BackpackType.Equip);
        }
        else if (curValue.Contains("MagicToggle"))
        {
            ExplodePanel.instance.refreshPanel(BackpackType.Magic);
        }
        else if (curValue.Contains("CloseButton"))
        {
            ExplodePanel.closePanel();
        }

    }

   
}
