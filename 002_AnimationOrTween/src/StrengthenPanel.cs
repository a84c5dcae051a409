/*
 * Runs the equipment strengthening screen. activePanel caches its widgets and calls initPanel,
 * which lists the Equip-type backpack items, restores or picks a selection, and fills the info and
 * cost panes. refreshMaterialList works out the next level's cost into mNeedGoodId, mNeedNum,
 * mNeedGold and mNeedRmd, and enables the button only when the player can pay. clickStrengthenBtn
 * spends those cached values and rebuilds the screen. The selection lives in static fields, so it
 * survives reopening the panel.
 */
using UnityEngine;

public class StrengthenPanel : RoleInfoPanel
{
    public static StrengthenPanel instance;

	
	//控件公用
	static Transform mItemList;  //选中背包物品
	static Transform mEquipedList;  //的装备列表
	/// <summary>
	/// Static, so the last selection carries over to the next opening; initPanel matches
	/// mSelectItemData by reference against the new rows.
	/// </summary>
	static Transform mSelectItem = null;
	static ItemInfo mSelectItemData = null;
	
	public static void closePanel()
	{
        UIManager.getInstance().activePanel("StrengthenPanel", false, false, false, false);
	}
	
	public static void openPanel()
	{
        UIManager.getInstance().activePanel("StrengthenPanel", true, false, false, false);
	}
	void Awake()
	{
		instance = this;
	}

	public override void activePanel()
	{
		// Assigned before the base call so base activation already sees this script name.
		mCloseScript = "StrengthenPanelAction";
        base.activePanel();
		SoundManager.getInstance().play("openUI");
        mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
		
		//已装备的列表
        mEquipedList = transform.Find("MainPanel/StrengthenList/ScrollView/Grid");
		mListPanel = transform.Find("MainPanel/ListPanel");
		mItemInfo = transform.Find("MainPanel/InfoPanel");
		mEquipBtn = transform.Find("MainPanel/StrengthenBtn").GetComponent<UIButton>();
		mTips = transform.Find("MainPanel/StrengthenList/Tips").GetComponent<UILabel>();
		mTips2 = transform.Find("MainPanel/Tips").GetComponent<UILabel>();
		// Two option groups: group 0 is the equipment rows, and group 1 holds the strengthen
		// button only while it is affordable.
		resizeOptions(2);
        initPanel();
		initScrollViewInfo(0, mEquipedList, 3);
		// Pauses game time while open; deactivePanel restores Game.timeScale.
		Time.timeScale = 0f;
	}

	public override void deactivePanel()
	{
		base.deactivePanel();
		Time.timeScale = Game.timeScale;
	}

	//初始化 
	public void initPanel()
	{
		clearListChildGameObjects(mEquipedList);
		clearListChildGameObjects(mItemList);

		//初始化强化列表
        bool hasSelectItem = false;
		for(int i = 0; i < itemManager.getItemListByType(BackpackType.Equip).Count; i++)
		{
			ItemInfo itemData = itemManager.getItemListByType(BackpackType.Equip)[i];
            GameObject go = addChildGameObject(mEquipedList, "prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", i));
			// Reuses a StrengItemAction already on the prefab and adds one only if it is missing.
			StrengItemAction strengAction = go.GetComponent<StrengItemAction>();
			if (strengAction == null)
			{
				strengAction =go.AddComponent<StrengItemAction>();
			}
			strengAction.itemData = itemData;
			strengAction.localFlag = false;

            // The previously selected item is found again by reference, so after a rebuild the
            // selection lands on its new row, which gets the Hover state.
            if (itemData == mSelectItemData)
            {
                mSelectItem = go.transform;
				mSelectItem.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
				hasSelectItem = true;
            }

			refreshItem(go, itemData);


            // The first row is auto-selected only when mSelectItem is null. clickItem then sets
            // mSelectItem, so later rows skip this branch.
            if ((i == 0) && (mSelectItem == null))
            {
				hasSelectItem = true;
                clickItem(go.transform, itemData);
            }
		}
		mEquipedList.GetComponent<UIGrid>().Reposition();
		all_options[0].Clear();
		for (int i = 0; i < mEquipedList.childCount; i ++)
		{
			all_options[0].Add(mEquipedList.GetChild(i));
		}
        // If no row matched the old selection, it is dropped, and refreshInfoPanel below hides
        // both panes.
        if (!hasSelectItem)
        {
            mSelectItem = null;
            mSelectItemData = null;
        }

		refreshInfoPanel(mSelectItemData);


		//重置材料栏
		mTips.text = itemManager.getItemListByType(BackpackType.Magic).Count == 0 ? "(空)" : string.Empty;
		refreshMaterialList();
		//背包列表
		mTips.gameObject.SetActive(true);
		// The placeholder shows when the equipment list has no rows; mTips2 does the same for the
		// material list.
		mTips.text = mEquipedList.childCount == 0 ? "(空)" : string.Empty;

		mTips2.gameObject.SetActive(true);
		mTips2.text = mItemList.childCount == 0 ? "(空)" : string.Empty;
        mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition();
		resetGridOption(0);
        mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition();
	}
	
	//刷新信息面板
	private void refreshInfoPanel(ItemInfo itemData)
	{
        // A null item hides both the info pane and the material pane.
        if (itemData != null)
        {
		    mItemInfo.gameObject.SetActive(true);
			
		    RoleInfoPanel.refreshItemInfo(transform.Find("MainPanel/InfoPanel"), itemData);
			
			mListPanel.gameObject.SetActive(true);
        }
        else
        {
       		mItemInfo.gameObject.SetActive(false);
            mListPanel.gameObject.SetActive(false);
        }
	}
	
	//材料刷新
	public void refreshMaterialList()
	{
		if (mSelectItemData != null)
        {
            int tmp_level = mSelectItemData.Strengthen;
		    // Cost data is looked up from the item's current Strengthen value and its Lv. When
		    // Strengthen already equals MaxStrLv, the material row and cost labels are cleared and
		    // the button is disabled.
		    Schemas.GoodsStrengthenConfigLvRangeSpendBase spendBase = EquipConfigData.getInstance().getStrengthenSpendBaseByLv(tmp_level, mSelectItemData.Lv);
		    if (tmp_level == spendBase.MaxStrLv)
		    {
                //根本就没下一级嘛
                clearListChildGameObjects(mItemList);
                mItemList.GetComponent<UIGrid>().Reposition();
                setChildLabelText("MainPanel/ListPanel/LingShi/Value", string.Empty);
                setChildLabelText("MainPanel/ListPanel/ShenShi/Value", string.Empty);
                mEquipBtn.isEnabled = false;
		    }
		    else
		    {
                Schemas.GoodsStrengthenConfigLvRangeStrengthen spend = EquipConfigData.getInstance().getStrengthenConfigByNextLv(tmp_level);

                PlayerInfo Player = GamePlayerManager.getInstance().CurPlayer;
                mNeedGoodId = spendBase.Goods;
                // Ratios are percentages applied to the base cost and truncated. For example, Gold
                // 1000 with GoldRatio 150 gives 1500, and Gold 333 with ratio 50 gives 166.
                mNeedGold = (int)(spendBase.Gold * spend.GoldRatio / 100f);
                mNeedRmd = (int)(spendBase.Rmb * spend.RmbRatio / 100f);
                mNeedNum = spend.GoodsNum;
			    int itemNum = itemManager.getSameItemNum(mNeedGoodId);
                all_options[1].Clear();
                // The button is enabled, and added to option group 1, only when material count,
                // gold and mPriceRmb all cover the cost.
                if (mNeedNum <= itemNum && mNeedGold <= Player.mGold && mNeedRmd <= Player.mPriceRmb)
				{
					mEquipBtn.isEnabled = true;
                    all_options[1].Add(mEquipBtn.transform);
				}
				else
				{
					mEquipBtn.isEnabled = false;
				}
				
                clearListChildGameObjects(mItemList);
				
                // Builds an ItemInfo with createNewItem(mNeedGoodId, 1) to read the icon, name and
                // quality for the single material row. The count reads "have/need" and turns red
                // when short.
                ItemInfo item = itemManager.createNewItem(mNeedGoodId, 1);
                int i = 1;
                GameObject go = addChildGameObject(mItemList, "prefab/ui/public/StrengthenItem", string.Format("EquipItem{0}", i));
                if (item.icon != null)
                {
                    setChildSpriteName(go.transform, "Icon", ColorManager.getIconSpriteByQuality(item.icon, item.Quality));
                }
                setChildLabelText(go.transform, "NameLabel", item.Name);
                setChildLabelColor(go.transform, "NameLabel", ColorManager.getColorByQuality(item.Quality));
                setChildLabelText(go.transform, "CountLabel", itemNum.ToString() + "/" + mNeedNum.ToString());
				if (mNeedNum > itemNum)
				{
					setChildLabelColor(go.transform, "CountLabel", ColorManager.Red);
				}

                mItemList.GetComponent<UIGrid>().Reposition();

                setChildLabelText("MainPanel/ListPanel/LingShi/Value", mNeedGold.ToString());
                setChildLabelText("MainPanel/ListPanel/ShenShi/Value", mNeedRmd.ToString());
                Transform trans = transform.Find("MainPanel/ListPanel");
                // Each cost label turns red when the player has less than it shows, and white
                // otherwise.
                if (mNeedGold > Player.mGold)
                {
                    setChildLabelColor(trans, "LingShi/Value",ColorManager.Red);
                }
                else
                {
                    setChildLabelColor(trans, "LingShi/Value",ColorManager.White);
                }
                if (mNeedRmd > Player.mPriceRmb)
                {
                    setChildLabelColor(trans, "ShenShi/Value",ColorManager.Red);
                }
                else
                {
                    setChildLabelColor(trans, "ShenShi/Value",ColorManager.White);
                }
			}
	     // The material pane is shown whenever an item is selected. With no selection it is hidden
	     // and the button disabled.
	     transform.Find("MainPanel/ListPanel").gameObject.SetActive(true);
			}
			else
			{
			transform.Find("MainPanel/ListPanel").gameObject.SetActive(false);
			mEquipBtn.isEnabled = false;
			}
	}

	//装备列表按钮点击，更新显示
	public void clickItem(Transform item, ItemInfo itemData)
	{
		if (mSelectItem != null)
        {
			mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
        }
        // Enabled first, then refreshMaterialList, which runs after mSelectItemData is updated,
        // disables it again if the item is maxed or unaffordable.
        mEquipBtn.isEnabled = true;
		mSelectItem = item;
		mSelectItemData = itemData;
		mSelectItem.Find("SelectSprite").gameObject.SetActive(true);
		refreshInfoPanel(mSelectItemData);
		refreshMaterialList();
	}
	
	//申请强化按钮
	public void clickStrengthenBtn()
	{
		// Spends the values cached by the latest refreshMaterialList, so that method must have run
		// for the current selection before this one.
		if (mSelectItemData != null)
		{
            mSelectItemData.Strengthen++;
            PlayerInfo player = GamePlayerManager.getInstance().CurPlayer;
            player.mGold -= mNeedGold;
            player.mPriceRmb -= mNeedRmd;
            player.updateHeroAttr();
		GameTaskManager.getInstance().taskUseFunction("Strengthen");
            //扣除材料
            itemManager.deleteItem(mNeedGoodId, mNeedNum);
			// Rebuilds the rows, finds the same item by reference, and recomputes the cost of the
			// now-next level.
			initPanel();
			refreshRoleAttr();
			finishTips(transform.Find("TipsPanel/FinishTips"));
		}
	}
	
	private Transform mListPanel;
	private Transform mItemInfo;
	private UIButton mEquipBtn;
	private UILabel mTips;
	private UILabel mTips2;

    /// <summary>
    /// Next-level costs cached by refreshMaterialList and consumed by clickStrengthenBtn.
    /// </summary>
    private int mNeedGoodId;
    private int mNeedNum;
    private int mNeedRmd;
    private int mNeedGold;
    // Use this for initialization
	void Start () 
	{
	}

    // Update is called once per frame
    void Update()
    {
        // Runs the inherited per-frame step, then the help check for this panel's name.
        onUpdate();
		HelpPanelControl.instance.HelpSkip(this.transform.name);
    }


    public void close()
    {
        closePanel();
    }
}
