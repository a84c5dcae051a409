/*
 * Handles clicks on the NPC menu buttons that NpcPanel attaches at activation, choosing by button
 * name. Forge and strengthen first run the NPC's action and then open their panels 1.5 seconds
 * later through Invoke. The other listed names open their panel at once and close the NPC menu,
 * and any unlisted name starts a talk.
 */
using UnityEngine;

public class NpcPanelAction : MonoBehaviour
{
	/// <summary>
	/// Filled from the function's config parameter when it is non-zero, and used only by
	/// BuyGoodButton.
	/// </summary>
	public int param;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick() {
		switch (transform.name) {
		case "ForgeButton":
			NpcPanel.instance.Invoke("forge", 1.5f);
			NpcPanel.instance.action();
			break;
		case "StrengthenButton":
			NpcPanel.instance.Invoke("strengthen", 1.5f);
			NpcPanel.instance.action();
			break;
		case "HechengButton":
			CompositePanel.openPanel();
			NpcPanel.instance.close();
			break;
		case "SellGoodButton":
			NpcPanel.instance.openSellAndGoodPanel(SellAndBuyPanelType.SELLPANEL);
			NpcPanel.instance.close();
			break;
		case "BuyGoodButton":
			NpcPanel.instance.openSellAndGoodPanel(SellAndBuyPanelType.BUYPANEL, param);
			NpcPanel.instance.close();
			break;
		case "SplitgoodsButton":
			ExplodePanel.openPanel();
			NpcPanel.instance.close();
			break;
		case "GoodsRefineButton":
			UpQualityPanel.openPanel();
			NpcPanel.instance.close();
			break;
		case "propsForgeButton":
			DrugMakePanel.openPanel();
			NpcPanel.instance.close();
			break;
		default:
			NpcPanel.instance.talk();
			break;
		}
	}	
}
