/*
 * Runs the upgrade-stone composition panel, which pauses game time while active. It lists the
 * player's upgrade stones, auto-selects the first, and shows what one composition of that stone
 * yields and costs. clickItem looks up the stone's upgrade config, fills the info panel through
 * refreshInfoPanel, and lets refreshUpgradeList decide whether the compose button is enabled.
 * clickForgeBtn, reached through CompositePanelAction, spends the stones and gold, grants the
 * result and rebuilds everything through initPanel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Schemas;

public class CompositePanel : RoleInfoPanel
{
    public static CompositePanel instance;

    static Transform mItemList;
    static Transform mEquipedList;
    static Transform mSelectItem;
    static ItemInfo mSelectItemData;

    Transform mListPanel;
    Transform mItemInfo;
    UIButton mEquipBtn;
    UILabel mTips;
    UILabel mMaxTips;


    int mNeedGoodId;
    int mNeedNum;
    int mNeedRmd;
    int mNeedGold;
    /// <summary>
    /// Whether the selected stone can be composed. clickItem sets it to true, and
    /// refreshUpgradeList clears it on any shortfall.
    /// </summary>
    bool mClickFlag;

    #region notify function

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
	void Update () 
    {
        onUpdate();
        HelpPanelControl.instance.HelpSkip(this.transform.name);
    }

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("CompositePanel", false, false, false, false);
    }
    #endregion

    #region public function
    public static void openPanel()
    {
        UIManager.getInstance().activePanel("CompositePanel", true, false, false, false);
    }

    void Awake()
    {
        // Sets the static handle early so CompositeItemAction and CompositePanelAction can reach
        // the panel.
        instance = this;
    }

    //激活界面
    public override void activePanel()
    {
        mCloseScript = "CompositePanelAction";
        base.activePanel();

        SoundManager.getInstance().play("openUI", false, false, false, 1, false);

        //资源加载
        mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
        mEquipedList = transform.Find("MainPanel/CompositeList/ScrollView/Grid");
        mListPanel = transform.Find("MainPanel/ListPanel");
        mItemInfo = transform.Find("MainPanel/InfoPanel");
        mEquipBtn = transform.Find("MainPanel/CompositeBtn").GetComponent<UIButton>();
        mTips = transform.Find("MainPanel/CompositeList/Tips").GetComponent<UILabel>();
        resizeOptions(2);

            // Needs the widgets looked up above and the two option groups reserved by
            // resizeOptions.
            initPanel();
        initScrollViewInfo(1, mListPanel.Find("ScrollView/Grid"), 1);

        // Pauses game time while the panel is open; deactivePanel restores Game.timeScale.
        Time.timeScale = 0.0f;
    }

    //屏蔽界面
    public override void deactivePanel()
    {
        base.deactivePanel();
        Time.timeScale = Game.timeScale;
    }

    public void initPanel()
    {
        // Each rebuild starts with no selection, so after a composition the first stone is
        // selected again.
        refreshRoleAttr();
        clearListChildGameObjects(mEquipedList);
        clearListChildGameObjects(mItemList);
        bool hasSelect = false;
        mSelectItem = null;
        mSelectItemData = null;

        List<ItemInfo> itemList = itemManager.getItemListByType(ItemType.UpgradeStone);
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemInfo item = itemList[i];
            GameObject itemObj = addChildGameObject(mItemList, "prefab/ui/public/EquipItem", string.Format("EquipItem{0}", i));
            CompositeItemAction action = itemObj.GetComponent<CompositeItemAction>();
            if (action == null)
            {
                action = itemObj.AddComponent<CompositeItemAction>();
            }
            action.itemData = item;
            action.localFlag = false;
            if (item == mSelectItemData)
            {
                mSelectItem = itemObj.transform;
                mSelectItem.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
                hasSelect = true;

            }

            refreshItem(itemObj, item);
            // The first stone is auto-clicked, which also fills the info panel and the button
            // state for it.
            if (i == 0&&mSelectItem==null)
            {
                hasSelect = true;
                clickItem(itemObj.transform, item);
            }
        }
        mItemList.GetComponent<UIGrid>().Reposition();

        all_options[0].Clear();
        for (int i = 0; i < mItemList.childCount; i++)
        {
            all_options[0].Add(mItemList.GetChild(i));
        }
        if (!hasSelect)
        {
            mSelectItem = null;
            mSelectItemData = null;
        }
        // The selected stone and its result are already shown by clickItem; only an empty list hides the panel.
        if (mSelectItemData == null)
        {
            refreshInfoPanel(null);
        }
        // The empty marker is shown only when the player holds no upgrade stones.
        bool needTips = itemManager.getItemListByType(ItemType.UpgradeStone).Count == 0;
        mTips.text =needTips? "(空)" : string.Empty;
        mTips.gameObject.SetActive(needTips);
        // The scroll view is reset both before and after the grid cursor moves to slot 0.
        if (mEquipedList != null)
        {
            mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition(); 
            resetGridOption(0);
            mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition(); 
        }
    }

    public void clickItem(Transform item, ItemInfo itemData)
    {
        if (mSelectItem != null)
        {
            mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
        }
        mSelectItem = item;
        mSelectItemData = itemData;
        mSelectItem.Find("SelectSprite").gameObject.SetActive(true);
        mClickFlag = true;
        // A stone with an upgrade config gets a one-unit preview of its UpgradeGoods result. A
        // stone without one hides the info panel and clears the selection, so refreshUpgradeList
        // takes its no-selection branch.
        GoodsUpgradeConfigGoods from = EquipConfigData.getInstance().getUpgradeConfigById(mSelectItemData.Id);
        if (from != null)
        {
            ItemInfo toItemInfo = itemManager.createNewItem(from.UpgradeGoods, 1);
            refreshInfoPanel(itemData, toItemInfo);
            refreshUpgradeList();
        }
        else
        {
            refreshInfoPanel(null);
            mSelectItemData = null;
            refreshUpgradeList();
        }

    }

    private void refreshInfoPanel(ItemInfo itemData =null,ItemInfo itemTo=null)
    {
        // Both items are needed; if either is null, the panel is hidden.
        if (itemData != null&&itemTo!=null)
        {
            mItemInfo.gameObject.SetActive(true);
            GoodsUpgradeConfigGoods from = EquipConfigData.getInstance().getUpgradeConfigById(itemData.Id);
            GoodsConfigGoods to = EquipConfigData.getInstance().getGoodsById(from.UpgradeGoods);
            setChildLabelText("MainPanel/InfoPanel/NameLabel", to.Name);
            setChildTexture(transform, "MainPanel/InfoPanel/Icon/Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(to.Icon, (QualityType)to.Quality), true);
            // The source line shows the stone name and the count one composition consumes, for
            // example X3 when Num is 3.
            setChildLabelText("MainPanel/InfoPanel/ItemLabel1", itemData.Name + "   X" + from.Num);
            setChildLabelColor("MainPanel/InfoPanel/NameLabel", ColorManager.getColorByQuality(itemData.Quality));

            // Shortfalls show in red: fewer stones than Num on the source line, and less gold than
            // PriceGold on the cost label.
            if (itemData.Number < from.Num)
            {
                setChildLabelColor(transform.Find("MainPanel/InfoPanel"), "ItemLabel1", ColorManager.Red);
            }

            if (GamePlayerManager.getInstance().CurPlayer.mGold < from.PriceGold)
            {
                setChildLabelColor(transform.Find("MainPanel/InfoPanel"), "LingShi", ColorManager.Red);
            }
            setChildLabelText("MainPanel/InfoPanel/ItemLabel2", itemTo.Name + "   X1");
        }
        else
        {
            mItemInfo.gameObject.SetActive(false);
        }
    }

    public void refreshUpgradeList()
    {
        if (mSelectItemData != null)
        {
            GoodsUpgradeConfigGoods from = EquipConfigData.getInstance().getUpgradeConfigById(mSelectItemData.Id);
            PlayerInfo playerInfo = GamePlayerManager.getInstance().CurPlayer;
            // Counts every stack of the required id. With Num 3 and 2 owned, the flag is cleared
            // and the button stays disabled.
            int ownNum = itemManager.getSameItemNum(from.Id);
            int needNum = from.Num;
            if (needNum > ownNum)
            {
                mClickFlag = false;
            }

            mNeedGold = from.PriceGold;
            setChildLabelText("MainPanel/InfoPanel/LingShi", "灵石 " + mNeedGold.ToString());
            Transform t = transform.Find("MainPanel/ListPanel");
            // The cost label under ListPanel turns red when gold is short and white otherwise.
            if (mNeedGold > playerInfo.mGold)
            {
                setChildLabelColor(t, "LingShi", ColorManager.Red);
            }
            else
            {
                setChildLabelColor(t, "LingShi", ColorManager.White);
            }

            if (mNeedGold > playerInfo.mGold || mNeedRmd > playerInfo.mPriceRmb)
            {
                mClickFlag = false;
            }

            // Group 1 holds the compose button only while the button is enabled.
            all_options[1].Clear();
            if (!mClickFlag)
            {
                mEquipBtn.isEnabled = false;
            }
            else
            {
                mEquipBtn.isEnabled = true;
                all_options[1].Add(mEquipBtn.transform);
            }
        }
        else
        {
            // Without a selection, the flag is cleared and the result list is emptied.
            mClickFlag = false;
            clearListChildGameObjects(mEquipedList);
        }
    }



    public void clickForgeBtn()
    {
        // Does not recheck counts or gold. It relies on the button being enabled only when
        // refreshUpgradeList found enough of both.
        if (mSelectItemData != null)
        {
            GoodsUpgradeConfigGoods from = EquipConfigData.getInstance().getUpgradeConfigById(mSelectItemData.Id);
            // Removes Num of the source stone and adds one result; with Num 3, three stones go in
            // and one comes out.
            itemManager.deleteItem(from.Id, from.Num);
            itemManager.addItemInBag(from.UpgradeGoods, 1);
            GoodsConfigGoods toConfig = EquipConfigData.getInstance().getGoodsById(from.UpgradeGoods);
            UIManager.getInstance().showTips(String.Format(StringDefine.GET_ITEM_TIPS,toConfig.Name), Color.yellow);
            GameTaskManager.getInstance().taskUseFunction("Hecheng");

            // Gold is taken by adding the negative price.
            GamePlayerManager.getInstance().CurPlayer.addGold(-from.PriceGold);
            {
                // Rebuilding reselects the first stone and recomputes affordability from the new
                // counts.
                initPanel();
            }
            finishTips(transform.Find("TipsPanel/FinishTips"));

        }
    }

    public void close()
    {
        closePanel();
    }
    #endregion


}
