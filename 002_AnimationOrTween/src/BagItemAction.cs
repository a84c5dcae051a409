using UnityEngine;

/// <summary>
/// Bag slot that forwards clicks with its index and item to the bag panel.
/// </summary>
public class BagItemAction : PanelBase
{
	public int index;

	public ItemInfo itemData;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnClick ()
	{
		BagPanel.instance.clickItem (transform, itemData, index);

	}
	
}
