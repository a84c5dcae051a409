using UnityEngine;

/// <summary>
/// Attached at runtime to each stone slot in the composite list. It passes a click on to the panel.
/// </summary>
public class CompositeItemAction : PanelBase
{
    public ItemInfo itemData;
    public bool localFlag;

    void Start()
    {
    }

    // Update is called once per frame

    void Update()
    {
    }

    void OnClick()
    {
        CompositePanel.instance.clickItem(transform, itemData);
    }

}
