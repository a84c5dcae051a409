/*
 * Sends a click on a material entry to DrugMakePanel, along with its item.
 */
using UnityEngine;

public class DrugMakeItemAction : MonoBehaviour
{
    public ItemInfo itemData;
    public bool localFlag;

    void OnClick()
    {
        DrugMakePanel.instance.clickItem(transform, itemData);
    }
}
