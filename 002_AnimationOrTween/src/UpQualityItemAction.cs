using UnityEngine;

/// <summary>
/// Sends item clicks in the upgrade panel to its singleton together with this item's data.
/// </summary>
public class UpQualityItemAction : PanelBase {
	public ItemInfo itemData;

	public bool localFlag=false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick(){
		UpQualityPanel.instance.clickItem (transform, itemData);
	}
}
