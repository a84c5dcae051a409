/*
 * Lets the player raise the quality of an equipment or magic item by paying a refine material and
 * gold. The current list type, the list transforms and the selected item data are static, so the
 * chosen tab and selection persist between openings. initPanel rebuilds the rows, restores or
 * picks a selection and fills the info and material panels; refreshMaterialList computes the cost
 * that clickUpQualityBtn then charges. Game time is paused with Time.timeScale 0 while open and
 * restored to Game.timeScale on close.
 */
using UnityEngine;

public class UpQualityPanel : RoleInfoPanel
{
	public static UpQualityPanel instance;

	//默认装备
	private static BackpackType mCurType = BackpackType.Equip;

	private static Transform  mItemList;  //物品列表
	private static Transform  mEquipedList;  //物品列表
	private static Transform  mSelectItem;  //当前选中的物品
	/// <summary>
	/// Selected item data; initPanel finds its row again by reference equality after rebuilding the
	/// list.
	/// </summary>
	private static ItemInfo mSelectItemData;

	private Transform mListPanel;
	private Transform mItemInfo;  //物品详细
	private UIButton mEquipBtn;
	private UILabel mTips;

	/// <summary>
	/// Cost of the next upgrade, computed by refreshMaterialList and charged by clickUpQualityBtn.
	/// </summary>
	private int mNeedGoodId;
	private int mNeedNum;
	private int mNeedRmd;
	private int mNeedGold;

	void Start (){
	}
	
	// Update is called once per frame
	void  Update (){
		onUpdate();
		HelpPanelControl.instance.HelpSkip(transform.name);
	}

	public static void closePanel()
	{
		UIManager.getInstance().activePanel("UpQualityPanel",false,false,false,false);
	}

	public static void openPanel()
	{
		UIManager.getInstance().activePanel("UpQualityPanel",true,false,false,false);
	}

	void Awake()
	{
		instance = this;
	}
	
	public override void activePanel()
	{
		mCloseScript = "UpQualityPanelAction";
		base.activePanel();
		SoundManager.getInstance().play("openUI",false,false,false,1f,false);
		mItemList = this.transform.Find("MainPanel/ListPanel/ScrollView/Grid");
		mEquipedList = this.transform.Find("MainPanel/UpQualityList/ScrollView/Grid");
		
		mListPanel = this.transform.Find("MainPanel/ListPanel");
		mItemInfo = this.transform.Find("MainPanel/InfoPanel");
		
		mEquipBtn = this.transform.Find("UpQualityBtn").GetComponent<UIButton>();
		
		mTips = transform.Find("MainPanel/UpQualityList/Tips").GetComponent<UILabel>();
		
		// Two navigation groups are used: 0 for the item rows, 1 for the upgrade button.
		resizeOptions(2);

		top_cats.Add(this.transform.Find("MainPanel/TabGrid/EquipToggle"));
		top_cats.Add(this.transform.Find("MainPanel/TabGrid/MagicToggle"));

		initPanel();
		
		// Pauses game time while the panel is open; deactivePanel restores Game.timeScale.
		Time.timeScale = 0;
	}

	public override void deactivePanel()
	{
		base.deactivePanel();
		
		Time.timeScale = Game.timeScale;
	}
	
	public void initPanel()
	{
		PanelBase.clearListChildGameObjects(mEquipedList);
		PanelBase.clearListChildGameObjects(mItemList);
		
		bool hasSelectItem = false;

		// Each owned item of the current type gets a row; the row holding the remembered data is
		// selected again and shown in hover state.
		for(int i =0 ; i < itemManager.getItemListByType(mCurType).Count ; i++)
		{
			ItemInfo data = itemManager.getItemListByType(mCurType)[i];
			
			GameObject itemObj = PanelBase.addChildGameObject(mEquipedList,"prefab/ui/public/EquipItem2",string.Format("EquipItem{0}",i));

			UpQualityItemAction action = itemObj.GetComponent<UpQualityItemAction>();
			if(action == null)
				action = itemObj.AddComponent<UpQualityItemAction>();
			action.itemData = data;
			action.localFlag = false;

			if(data == mSelectItemData)
			{
				mSelectItem = itemObj.transform;
				mSelectItem.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
				hasSelectItem = true;
			}
			
			refreshItem(itemObj, data);
			
			// With no remembered selection, the first row is selected, and clickItem fills the
			// info and material panels.
			if(i == 0 && mSelectItem == null)
			{
				hasSelectItem = true;
				clickItem(itemObj.transform,data);
			}
			
		}

		//刷新选中的装备
		mEquipedList.GetComponent<UIGrid>().Reposition();
		
		all_options[0].Clear();
		for(int i = 0; i < mEquipedList.childCount; i++)
		{
			all_options[0].Add(mEquipedList.GetChild(i));
		}
		
		// When the remembered item no longer appears in the list, the selection is cleared so the
		// info panels hide.
		if(!hasSelectItem)
		{
			mSelectItem = null;
			mSelectItemData = null;
		}

		refreshInfoPanel(mSelectItemData);
		
		//刷新材料列表
		if(mSelectItemData != null)
		{
			refreshMaterialList();
		}
		
		mTips.gameObject.SetActive(true);
		// Shows a placeholder text only when the list is empty.
		mTips.text = itemManager.getItemListByType(mCurType).Count == 0 ? "(空)" : string.Empty;

		initScrollViewInfo(0,mEquipedList,3);
		mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Changing type drops the selection before rebuilding, so the first row of the new type gets
	/// selected.
	/// </summary>
	public void refreshPanel(BackpackType type)
	{
		mCurType = type;
		mSelectItem = null;
		mSelectItemData = null;
		initPanel();
	}

	private void refreshInfoPanel(ItemInfo itemData)
	{
		if(itemData != null)
		{
			mItemInfo.gameObject.SetActive(true);
		
			refreshItemInfo(this.transform.Find("MainPanel/InfoPanel"), itemData);
			
			mListPanel.gameObject.SetActive(true);

		}
		else
		{
			mItemInfo.gameObject.SetActive(false);
			mListPanel.gameObject.SetActive(false);
		}
				
	}

	public void refreshMaterialList()
	{
		if(mSelectItemData != null)
		{
			// The base cost is looked up by item level, while the refine entry is looked up by the
			// target quality.
			Schemas.GoodsRefineConfigSpendBase spendBase = EquipConfigData.getInstance().getGoodsSpendBaseConfig(mSelectItemData.Lv);
			// Quality Four is treated as full: the material list and cost texts are cleared, the
			// button disabled and the tips label shown.
			if(mSelectItemData.Quality == QualityType.Four)
			{
				//满了
				PanelBase.clearListChildGameObjects(mItemList);
				mItemList.GetComponent<UIGrid>().Reposition();
				
				this.setChildLabelText("MainPanel/ListPanel/LingShi/Value",string.Empty);
				this.setChildLabelText("MainPanel/ListPanel/ShenShi/Value",string.Empty);
				
				mEquipBtn.isEnabled = false;
				this.transform.Find("MainPanel/TipsLabel").gameObject.SetActive(true);
				
				
			}
			else
			{
				this.transform.Find("MainPanel/TipsLabel").gameObject.SetActive(false);
				Schemas.GoodsRefineConfigRefine refine = EquipConfigData.getInstance().getGoodsRefine(mSelectItemData.Quality + 1);
				PlayerInfo curPlayer = GamePlayerManager.getInstance().CurPlayer;
				
				mNeedGoodId = spendBase.Goods;
				// Gold is the level base scaled by the target quality's GoldRatio percent, then
				// truncated; for example base 1250 with ratio 33 gives 412.5, stored as 412.
				mNeedGold = (int)(spendBase.Gold * refine.GoldRatio / 100f);
				mNeedNum = refine.GoodsNum;
				
				int haveNum = itemManager.getSameItemNum(mNeedGoodId);
				
				all_options[1].Clear();
				
				// The button is enabled and made navigable only when both the material count and
				// gold suffice.
				if(mNeedNum > haveNum || mNeedGold > curPlayer.mGold)
				{
					mEquipBtn.isEnabled = false;
				}
				else
				{
					mEquipBtn.isEnabled = true;
					all_options[1].Add(mEquipBtn.transform);
				}
				PanelBase.clearListChildGameObjects(mItemList);
				
				// An item built from the material id supplies its icon, name and quality for the
				// row.
				ItemInfo needData = itemManager.createNewItem(mNeedGoodId , 1);
				GameObject subItemObj = PanelBase.addChildGameObject(mItemList, "prefab/ui/public/StrengthenItem", string.Format("EquipItem{0}",1));
				
				if(needData.icon != null)
				{
					PanelBase.setChildSpriteName(subItemObj.transform, "IconSprite", ColorManager.getIconSpriteByQuality(needData.icon, needData.Quality),false);
				}
				
				PanelBase.setChildLabelText(subItemObj.transform, "NameLabel", needData.Name);
				PanelBase.setChildLabelColor(subItemObj.transform,"NameLabel",ColorManager.getColorByQuality(needData.Quality));
				PanelBase.setChildLabelText(subItemObj.transform, "CountLabel",itemManager.getSameItemNum(needData.Id) + "/" + mNeedNum.ToString());
				PanelBase.setChildLabelColor(subItemObj.transform,"CountLabel",ColorManager.getColorByQuality(needData.Quality));
				
				// The owned/needed count turns red when short of material, white otherwise.
				if(mNeedNum > itemManager.getSameItemNum(needData.Id))
				{
					PanelBase.setChildLabelColor(subItemObj.transform,"CountLabel",ColorManager.Red);
				}
				else
				{
					PanelBase.setChildLabelColor(subItemObj.transform,"CountLabel",ColorManager.White);
				}

				mItemList.GetComponent<UIGrid>().Reposition();
				
				this.setChildLabelText("MainPanel/ListPanel/LingShi/Value",mNeedGold.ToString());
				this.setChildLabelText("MainPanel/ListPanel/ShenShi/Value",string.Empty);
				
				Transform materialPanel = this.transform.Find("MainPanel/ListPanel");
				// The gold value turns red when the player cannot afford it.
				if(mNeedGold > curPlayer.mGold)
				{
					PanelBase.setChildLabelColor(materialPanel,"LingShi/Value",ColorManager.Red);
				}
				else
				{
					PanelBase.setChildLabelColor(materialPanel,"LingShi/Value",ColorManager.White);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the SelectSprite highlight from the previous row to this one, then refreshes info and
	/// cost for the new data.
	/// </summary>
	public void clickItem(Transform item,ItemInfo itemData)
	{
		if(mSelectItem != null)
		{
			mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
		}
		
		mSelectItem = item;
		mSelectItemData = itemData;
		mSelectItem.Find("SelectSprite").gameObject.SetActive(true);
		
		refreshInfoPanel(mSelectItemData);
		refreshMaterialList();
	}
	
	/// <summary>
	/// Applies the upgrade with the cost from the last refreshMaterialList: raises quality, deducts
	/// gold and material, recalculates hero attributes and reports the task use. initPanel then
	/// redraws with the same item data still selected.
	/// </summary>
	public void clickUpQualityBtn()
	{
		if(mSelectItemData != null)
		{
			mSelectItemData.Quality ++;
			PlayerInfo curPlayer = GamePlayerManager.getInstance().CurPlayer;
			curPlayer.mGold -= mNeedGold;
			curPlayer.mPriceRmb -= mNeedRmd;
			curPlayer.updateHeroAttr();
			GameTaskManager.getInstance().taskUseFunction("UpQuality");
			itemManager.deleteItem(mNeedGoodId,mNeedNum);
			initPanel();
			
			refreshRoleAttr();
			finishTips(this.transform.Find("TipsPanel/FinishTips"));
		}
	}

	public void close()
	{
		closePanel();
	}
}
