/*
 * Routes OnClick on shop buttons, by the clicked object's name, to ShopPanel.instance. The arrows
 * step the quantity by one, BuyBtn starts a purchase, and the four toggles open shop pages 0 to 3.
 * CloseButton closes the shop and reopens NavigatorPanel unless from_role_dead is set.
 */
using UnityEngine;

public class ShopPanelAction : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnClick()
	{
		switch (transform.name)
		{
		case "LeftBtn":
			ShopPanel.instance.changeCount(-1);
			break;
		case "RightBtn":
			ShopPanel.instance.changeCount(1);
			break;
		case "BuyBtn":
			ShopPanel.instance.buy();
			break;
		case "StoneToggle":
			ShopPanel.instance.selectPage(0);
			break;
		case "ItemToggle":
			ShopPanel.instance.selectPage(1);
			break;
		case "MaterialToggle":
			ShopPanel.instance.selectPage(2);
			break;
		case "ChangeToggle":
			ShopPanel.instance.selectPage(3);
			break;
		case "CloseButton":
            if (!ShopPanel.from_role_dead)
            {
			    NavigatorPanel.openPanel();
            }
			ShopPanel.closePanel();
			break;
		}
	}
}
