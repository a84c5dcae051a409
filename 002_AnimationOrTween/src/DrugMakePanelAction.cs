/*
 * Routes clicks to the drug-making panel's make and close actions by a substring match on the
 * GameObject name.
 */
using UnityEngine;

public class DrugMakePanelAction : MonoBehaviour
{
    void OnClick()
    {
        Debug.Log("DrugMakePanelAction OnClick");
        string name = transform.name;
        if (name.Contains("DrugMakeBtn"))
        {
            DrugMakePanel.instance.clickForgeBtn();
        }
        else if (name.Contains("CloseButton"))
        {
            DrugMakePanel.closePanel();
        }
    }
}
