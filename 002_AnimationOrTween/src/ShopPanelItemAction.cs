/*
 * Binds one shop grid row to its ShopConfigShopContent. updateContent stores the entry and fills
 * the icon, name and price, and a click hands the entry and this row to ShopPanel.choose.
 */
using UnityEngine;
using Schemas;

public class ShopPanelItemAction : MonoBehaviour {

	ShopConfigShopContent content;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void updateContent(ShopConfigShopContent content)
	{
		this.content = content;
		GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(content.GoodsId);
		PanelBase.setChildTexture(transform, "Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(goods.Icon, (QualityType)goods.Quality));
		PanelBase.setChildLabelText(transform, "NameLabel", content.Name);
		// An Rmb price hides Price/Icon and shows Price/Rmb; a PriceRmb price leaves both markers
		// as the prefab has them.
		if (content.RmbSpecified)
		{
			PanelBase.setChildLabelText(transform, "Price/Value", content.Rmb.ToString());
			transform.Find("Price/Icon").gameObject.SetActive(false);
			transform.Find("Price/Rmb").gameObject.SetActive(true);
		}
		else if (content.PriceRmbSpecified)
		{
			PanelBase.setChildLabelText(transform, "Price/Value", content.PriceRmb.ToString());
		}
	}


	void OnClick () 
	{
		ShopPanel.instance.choose(content, transform);
	}


}
