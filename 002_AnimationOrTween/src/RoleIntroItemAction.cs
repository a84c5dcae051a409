using UnityEngine;

/// <summary>
/// Holds item data and a location for a row; it has no behaviour of its own.
/// </summary>
public class RoleIntroItemAction : PanelBase {

	public ItemInfo itemData;
	public LocalType localType;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
