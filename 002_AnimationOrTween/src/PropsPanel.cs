using UnityEngine;
using Schemas;

/// <summary>
/// Slot entry on the props panel; forwards a click to PropsPanel.instance.
/// </summary>
public class PropsEquipedItemAction : PanelBase
{
    public ItemInfo itemData;
    public int index;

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
        PropsPanel.instance.clickEquipedItem(transform, itemData);
    }
}

/// <summary>
/// Backpack entry on the props panel; forwards a click with its item data.
/// </summary>
public class PropsItemAction : PanelBase
{
    public ItemInfo itemData;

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
        PropsPanel.instance.clickItem(transform, itemData);
    }
}
