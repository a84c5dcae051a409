/*
 * Drives the shop screen. Opening it picks a start page, and selectPage rebuilds the item grid
 * from ShopConfig for that page. The grid skips entries gated by hero level or by a used-up
 * purchase limit, and choose fills the detail pane for one entry. changeCount keeps the quantity
 * cnt between 1 and 999 and within the remaining allowance, then updates the price and the Buy
 * button. buy asks for confirmation through MessagePanel, then either pays through PaySDK or takes
 * the player's mPriceRmb, records limits, adds the items and saves. The static instance lets the
 * click scripts reach the live panel, and game time stays paused while it is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Schemas;

public class ShopPanel : RoleInfoPanel
{
	/// <summary>
	/// Shop type last passed to selectPage; both purchase paths pass it back to selectPage to
	/// rebuild the same page after buying.
	/// </summary>
	protected int pageIdx;
	/// <summary>
	/// Entry shown in the detail pane. Null hides that pane, and Update only steers the count while
	/// it is set. selectPage looks for this reference to keep the same entry selected across a
	/// rebuild.
	/// </summary>
	protected ShopConfigShopContent current_content;
	/// <summary>
	/// Grid row whose SelectSprite is lit; choose turns the old row's sprite off before lighting
	/// the new one.
	/// </summary>
	protected Transform mSelectItem;
	/// <summary>
	/// When true the panel opens on page 1 instead of 3, and closing does not reopen
	/// NavigatorPanel. OnDestroy sets it back to false.
	/// </summary>
	public static bool from_role_dead = false;

	/// <summary>
	/// Quantity to buy. changeCount keeps it in range, and the price labels and charges multiply by
	/// it.
	/// </summary>
	protected int cnt = 1;

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened ShopPanel; ShopPanelAction and
    /// ShopPanelItemAction call through it.
    /// </summary>
    public static ShopPanel instance = null;


	void Start () 
	{
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		from_role_dead = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs the inherited per-frame step before the shop's own input handling below.
		onUpdate();
		HelpPanelControl.instance.HelpSkip(this.transform.name);
		if (current_content != null)
		{
			// A stick pushed past 0.8 either way steps the count by one on every frame it stays
			// there, so holding it repeats each frame rather than once per push.
			if (RocketPad.getInstance().axis.x < - 0.8f)
			{
				changeCount(-1);
			}
			else if (RocketPad.getInstance().axis.x > 0.8f)
			{
				changeCount(1);
			}
		}
	}



	public static void closePanel()
	{
		UIManager.getInstance().activePanel("ShopPanel", false, false, false, false);
	}

	/// <summary>
	/// Refresh runs before activation, so activePanel reads the player's currency after it.
	/// </summary>
	public static void openPanel()
	{
		GameDataManager.getInstance().Refresh();
		UIManager.getInstance().activePanel("ShopPanel", true, false, false, false);
	}

	public override void activePanel()
	{
		// Assigned before the base call so the base activation already sees this value.
		mCloseScript = "ShopPanelAction";
		base.activePanel();
		SoundManager.getInstance().play("openUI");
		// Two option groups: group 0 holds the grid rows that selectPage fills, and group 1 holds
		// the Buy button, which changeCount adds or removes.
		resizeOptions(2);
		for (int i = 0; i < transform.Find("MainPanel/ItemList/TabGrid").childCount; i++)
		{
			top_cats.Add(transform.Find("MainPanel/ItemList/TabGrid").GetChild(i));
		}
		all_options[1].Add(transform.Find("MainPanel/BuyBtn"));
		
		// Page 1 is the page ItemToggle opens and page 3 the one ChangeToggle opens.
		if (from_role_dead)
		{
			selectPage(1);
		}
		else
		{
			selectPage(3);
		}
		// Runs after selectPage so the grid that option group 0 refers to is already filled.
		initScrollViewInfo(0, transform.Find("MainPanel/ItemList/ScrollView/Grid"), 6);
		setChildLabelText(transform, "MainPanel/ItemList/Gold/Value", GamePlayerManager.getInstance().CurPlayer.mPriceRmb.ToString());
		// Pauses game time while the shop is open; deactivePanel restores Game.timeScale.
		Time.timeScale = 0f;
	}

	public override void deactivePanel()
	{
		base.deactivePanel();
		Time.timeScale = Game.timeScale;
	}

	public void selectPage(int idx)
	{
		pageIdx = idx;
		// The old rows, the scroll position and option group 0 are all cleared before any rows are
		// added, so every call starts from an empty grid.
		Transform pGrid = transform.Find("MainPanel/ItemList/ScrollView/Grid");
		clearListChildGameObjects(pGrid);
		pGrid.parent.GetComponent<UIScrollView>().ResetPosition();
		all_options[0].Clear();
		ShopConfigShop pData = ShopConfig.getInstance().getShopConfigByType(idx);
		ShopConfigShopContent firstContent = null;
		Transform firstOption = null;
		// An entry is skipped when its Lv is above the hero's Lv, when it is Id 108 and
		// firstChargeCount is above 0, or when its PurchaseTimes is above 0 and the recorded count
		// has reached it. For example, with PurchaseTimes 3 a count of 3 hides the entry, while a
		// count of 2 or no record keeps it.
		for (int i = 0; i < pData.Content.Length; i ++)
		{
			if (pData.Content[i].LvSpecified)
			{
				if (pData.Content[i].Lv > Game.heroController.attr.Lv)
				{
					continue;
				}
			}
			if (pData.Content[i].Id == 108)
			{
				if (GameTaskManager.getInstance().firstChargeCount > 0)
				{
					continue;
				}
			}
			if (pData.Content[i].PurchaseTimesSpecified)
			{
				if (pData.Content[i].PurchaseTimes > 0)
				{
					ShopBuyLimitInfo buyLimit = GameTaskManager.getInstance().findShopGoodsLimit(pData.Content[i].Id);
					if (buyLimit != null)
					{
						if (buyLimit.count >= pData.Content[i].PurchaseTimes)
						{
							continue;
						}
					}
				}
			}
			// Rows are named from the Id padded to five digits, e.g. Id 108 gives "Shop00108".
			GameObject pNewList = addChildGameObject(pGrid, "prefab/ui/public/ShopItem", string.Format("Shop{0:00000}", pData.Content[i].Id));
			pNewList.transform.localPosition = Vector3.zero;
			pNewList.transform.localScale = Vector3.one;
			ShopPanelItemAction pAction = pNewList.AddComponent<ShopPanelItemAction>();
			pAction.updateContent(pData.Content[i]);
			// The first listed entry is the default selection, but if current_content is listed
			// (matched by reference) it wins wherever it sits, so a rebuild keeps the selection.
			if (firstContent == null)
			{
				firstContent = pData.Content[i];
				firstOption = pNewList.transform;
			}
			if (pData.Content[i] == current_content)
			{
				firstContent = current_content;
				firstOption = pNewList.transform;
			}
		}

		// Options are rebuilt after Reposition, in grid child order, so pad navigation follows the
		// visible layout.
		pGrid.GetComponent<UIGrid>().Reposition();
		for (int i = 0; i < pGrid.childCount; i ++)
		{
			all_options[0].Add(pGrid.GetChild(i));
		}
		setChildLabelText(transform, "MainPanel/ItemList/Gold/Label", StringDefine.RESET_NAME + StringDefine.STONE_NAME);
		setChildLabelText(transform, "MainPanel/ItemList/Gold/Value", GamePlayerManager.getInstance().CurPlayer.mPriceRmb.ToString());
		// If no entry passed the filters, both values are still null and choose hides the detail
		// pane.
		choose(firstContent,firstOption);
	}

	public void choose(ShopConfigShopContent content, Transform sel)
	{
		// Clears the old highlight before anything else. A null content then returns early,
		// leaving mSelectItem pointing at the unlit old row.
		if (mSelectItem != null)
			mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
		current_content = content;
		Transform pInfo = transform.Find("MainPanel/ItemInfo");
		if (current_content == null)
		{
			pInfo.gameObject.SetActive(false);
			return;
		}
		pInfo.gameObject.SetActive(true);
		GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(content.GoodsId);
		// Icon, icon background and quality frame are all chosen from the goods' Quality cast to
		// QualityType.
		setChildTexture(pInfo, "Icon/Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(goods.Icon, (QualityType)goods.Quality));
		setChildSpriteName(pInfo, "Icon/IconBg", ColorManager.getIconBgByQuality((QualityType)goods.Quality));
		setChildSpriteName(pInfo,"Quality", ColorManager.getBgSpriteByQuality((QualityType)goods.Quality));

		setChildLabelText(pInfo, "NameLabel", current_content.Name);
		setChildLabelText(pInfo, "BuyCount/Value", current_content.Stack.ToString());
		setChildLabelText(pInfo, "Desc", current_content.Explain);
		// The limit line shows only for entries with PurchaseTimes above 0. Id 108 counts against
		// firstChargeCount and uses LIMIT_TIPS; other entries use their recorded count, or 0 with
		// no record. For example, 1 bought of 3 shows "1/3".
		if (current_content.PurchaseTimesSpecified)
		{
			if (current_content.PurchaseTimes > 0)
			{
				pInfo.transform.Find("Limit").gameObject.SetActive(true);
				if (current_content.Id == 108)
				{
					setChildLabelText(pInfo, "Limit/Label", StringDefine.LIMIT_TIPS);
					setChildLabelText(pInfo, "Limit/Value", GameTaskManager.getInstance().firstChargeCount + "/" + current_content.PurchaseTimes);
				}
				else
				{
					setChildLabelText(pInfo, "Limit/Label", StringDefine.DAY_LIMIT_TIPS);

					ShopBuyLimitInfo buyLimit = GameTaskManager.getInstance().findShopGoodsLimit(current_content.Id);

					int limitCount = 0;
					if (buyLimit != null)
					{
						limitCount = buyLimit.count;
					}
					setChildLabelText(pInfo, "Limit/Value", limitCount + "/" + current_content.PurchaseTimes);
				}
			}
			else
			{
				pInfo.transform.Find("Limit").gameObject.SetActive(false);
			}
		}
		else
		{
			pInfo.transform.Find("Limit").gameObject.SetActive(false);
		}
		// Resetting to 0 and calling changeCount(0) clamps it to 1 and then applies the allowance,
		// so the count is 1 unless none remains, in which case it is 0.
		cnt = 0;
		changeCount(0); 
		mSelectItem = sel;
		// sel must not be null here, unlike content.
		mSelectItem.Find("SelectSprite").gameObject.SetActive(true);
	}


	/// <summary>
	/// Requires current_content to be set. The count is clamped to 1..999 first and then capped by
	/// what remains of the purchase limit. For example, with PurchaseTimes 5, 3 already bought and
	/// cnt 4, cnt becomes 5 - 3 = 2. With nothing left cnt becomes 0, and the Buy button is hidden.
	/// </summary>
	public void changeCount(int det)
	{
		cnt += det;
		if (cnt < 1)
		{
			cnt = 1;
		}
		else if (cnt >= 999)
		{
			cnt = 999;
		}

		if (current_content.PurchaseTimesSpecified)
		{
			if (current_content.PurchaseTimes > 0)
			{
				if (current_content.Id == 108)
				{
					int limitCount = GameTaskManager.getInstance().firstChargeCount;
					if (cnt + limitCount > current_content.PurchaseTimes)
					{
						cnt = current_content.PurchaseTimes - limitCount;
					}
				}
				else
				{
					ShopBuyLimitInfo buyLimit = GameTaskManager.getInstance().findShopGoodsLimit(current_content.Id);
					
					int limitCount = 0;
					if (buyLimit != null)
					{
						limitCount = buyLimit.count;
					}
					if (cnt + limitCount > current_content.PurchaseTimes)
					{
						cnt = current_content.PurchaseTimes - limitCount;
					}
				}
			}
		}



		Transform pInfo = transform.Find("MainPanel/ItemInfo");
		setChildLabelText(pInfo, "BuyCountPanel/Value", cnt.ToString());

		// An Rmb price takes precedence over PriceRmb. For example, PriceRmb 20 with cnt 3 shows
		// "60 " followed by STONE_NAME.
		if (current_content.RmbSpecified)
		{
			setChildLabelText(pInfo, "Price/Value", (current_content.Rmb * cnt).ToString() + " " + StringDefine.RMB_NAME);
		}
		else if (current_content.PriceRmbSpecified)
		{
			setChildLabelText(pInfo, "Price/Value", (current_content.PriceRmb * cnt).ToString() + " " + StringDefine.STONE_NAME);
		}
		// Group 1 is rebuilt so pad navigation only reaches the Buy button while it is visible.
		all_options[1].Clear();
		if (cnt == 0)
		{
			transform.Find("MainPanel/BuyBtn").gameObject.SetActive(false);

		}
		else
		{
			transform.Find("MainPanel/BuyBtn").gameObject.SetActive(true);
			all_options[1].Add(transform.Find("MainPanel/BuyBtn"));
		}
	}

	/// <summary>
	/// Only sets the dialog title and the confirm delegate and then opens MessagePanel; nothing is
	/// charged until the confirm button runs the delegate.
	/// </summary>
	public void buy()
	{
		SoundManager.getInstance().play("equip");
		if (current_content.PriceRmbSpecified && !current_content.RmbSpecified)
		{
			MessagePanel.title = string.Format(StringDefine.BUY_TIPS, current_content.Name, current_content.PriceRmb * cnt,StringDefine.STONE_NAME);
		}
		else if (current_content.RmbSpecified)
		{
			MessagePanel.title = string.Format(StringDefine.BUY_TIPS, current_content.Name, current_content.Rmb * cnt,StringDefine.RMB_NAME);
		}
		MessagePanel.delegateConfirmButtonClick = delegate()
		{
			if (current_content.RmbSpecified)
			{
				// A copy of cnt, so the callback records and grants the quantity paid for even if
				// cnt changes before the callback runs.
				int payCnt = cnt;
				PaySDK.Pay(current_content.Name,current_content.Id.ToString(),current_content.Rmb * 10 * cnt,delegate(bool ret, string productName, string productId, float price)
				{
					// The entry is looked up again from the returned productId with int.Parse,
					// instead of using current_content, which may have changed in the meantime.
					ShopConfigShopContent buyPackage =  ShopConfig.getInstance().getShopConfigById(int.Parse(productId));
					if (ret)
					{
						//add item to backpack...
						if (buyPackage.PurchaseTimesSpecified)
						{
							if (buyPackage.PurchaseTimes > 0)
							{
								GameTaskManager.getInstance().updateShopGoodsLimit(buyPackage.Id, payCnt);
							}
						}

						GameItemManager.getInstance().addItemInBag(buyPackage.GoodsId, payCnt);
						GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(buyPackage.GoodsId);
						UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, goods.Name + "X" + payCnt), Color.yellow);
						GameDataManager.getInstance().Save();
					}
					else
					{
						//display error....
						MessagePanel.reset();
						MessagePanel.title =  string.Format(StringDefine.BUY_SHOP_FAILED_TIPS,buyPackage.Name);
						MessagePanel.openPanel();
					}

					// Runs after both success and failure. The labels are refreshed, and choose
					// runs before selectPage so the rebuild looks for buyPackage as the current
					// entry.
					setChildLabelText(transform, "MainPanel/ItemList/Gold/Label", StringDefine.RESET_NAME + StringDefine.STONE_NAME);
					setChildLabelText(transform, "MainPanel/ItemList/Gold/Value", GamePlayerManager.getInstance().CurPlayer.mPriceRmb.ToString());
					choose(buyPackage, mSelectItem);
					selectPage(pageIdx);
				}
				);
			}
			else if (current_content.PriceRmbSpecified)
			{
				// Balance is checked against the total. For example, a balance of 100 with price
				// 20 and cnt 3 spends 60 and leaves 40, while a balance of 50 shows
				// NOT_ENOUGH_TIPS and changes nothing.
				if (GamePlayerManager.getInstance().CurPlayer.mPriceRmb >= current_content.PriceRmb * cnt)
				{
					GamePlayerManager.getInstance().CurPlayer.mPriceRmb -= current_content.PriceRmb * cnt;
					GameItemManager.getInstance().addItemInBag(current_content.GoodsId, cnt);
					GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(current_content.GoodsId);
					UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, goods.Name + "X" + cnt), Color.yellow);
					if (current_content.PurchaseTimesSpecified)
					{
						if (current_content.PurchaseTimes > 0)
						{
							GameTaskManager.getInstance().updateShopGoodsLimit(current_content.Id, cnt);
						}
					}
					
					refreshRoleAttr();
					setChildLabelText(transform, "MainPanel/ItemList/Gold/Label", StringDefine.RESET_NAME + StringDefine.STONE_NAME);
					setChildLabelText(transform, "MainPanel/ItemList/Gold/Value", GamePlayerManager.getInstance().CurPlayer.mPriceRmb.ToString());
					// choose runs before selectPage so the rebuilt grid keeps this entry selected.
					// If the limit now hides it, the grid falls back to the first row.
					choose(current_content, mSelectItem);
					selectPage(pageIdx);
                    GameDataManager.getInstance().Save();
				}
				else
				{
					MessagePanel.reset();
					MessagePanel.title = string.Format(StringDefine.NOT_ENOUGH_TIPS, StringDefine.STONE_NAME);
					MessagePanel.openPanel();
				}
			}
		};
		MessagePanel.openPanel();
	}

	/// <summary>
	/// Same steps as the CloseButton branch in ShopPanelAction.
	/// </summary>
	public void close()
	{
        if (!from_role_dead)
        {
		    NavigatorPanel.openPanel();
        }
		closePanel();
	}
}
