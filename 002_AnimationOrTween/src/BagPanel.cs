/*
 * Drives the backpack panel, which pauses the game while open. It lists the current category's
 * items in a grid, keeps one item selected, shows its details and enables the Equip or Use button
 * that fits the category. activePanel looks up the widgets and calls refreshPanel. refreshPanel
 * runs initPanel to rebuild the grid and the selection, then runs refreshBtnState and
 * refreshRoleAttr. BagPanelAction and BagItemAction send clicks back through the static instance.
 * Using an item consumes one and re-runs refreshPanel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Schemas;

public class BagPanel:RoleInfoPanel
{
    public static BagPanel instance;
    /// <summary>
    /// Static, like the selection fields and mCurType, so the last category and the chosen item
    /// survive closing and reopening the panel.
    /// </summary>
    static Transform mItemList;
    static Transform mSelectItem;
    static ItemInfo mSelectItemData;
    UIButton mEquipBtn;
    UIButton mUseBtn;
    Transform mItemInfo;
    UILabel mTips;
    int mSelectIndex;
    /// <summary>
    /// Category shown by the grid. It starts at Equip and changes only through refreshPanel.
    /// </summary>
    static BackpackType mCurType = BackpackType.Equip;

    #region notify function
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
	void Update () 
    {
        // Runs the base panel's per-frame work, then passes this panel's name to the help overlay.
        onUpdate();
        HelpPanelControl.instance.HelpSkip(this.transform.name);
    }

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("BagPanel", false, false, false, false);
    }
    #endregion

    #region deal with item special
    void dealWithPackageCommon()
    {
        // The used item's effectId selects the package whose contents are granted.
        Schemas.PackageConfigPackage package = PackageConfig.getInstance().findById(mSelectItemData.effectId);
        // A missing package only logs a warning; the code after the if still counts the task,
        // consumes the item and refreshes.
        if (package == null)
        {
            Debug.LogWarning("不存在该包裹:" + mSelectItemData.id + "," + mSelectItemData.effectId);
        }
        else
        {
            for (int i = 0; i < package.Content.Length; i++)
            {
                Schemas.GoodsConfigGoods item = EquipConfigData.getInstance().getGoodsById(package.Content[i].Id);
                if (item == null)
                {
                    continue;
                }
                // Stone and gold entries go straight into the player's currencies. For example, a
                // gold-type entry with Stack 50 adds 50 to mGold and puts nothing in the bag.
                if (item.Type == (int)ItemType.STONE)
                {
                    GamePlayerManager.getInstance().CurPlayer.mPriceRmb += package.Content[i].Stack;
                }
                else if (item.Type == (int)ItemType.GOLD)
                {
                    GamePlayerManager.getInstance().CurPlayer.mGold += package.Content[i].Stack;
                }
                else
                {
                    // Other goods are added one at a time, Stack times. An entry with Stack 3
                    // makes three addItemInBag calls and shows one tip: the name followed by X3.
                    for (int j = 0; j < package.Content[i].Stack; j++)
                    {
                        GameItemManager.getInstance().addItemInBag(item.Id, 1);
                    }
                    Schemas.GoodsConfigGoods itemInfoXml = EquipConfigData.getInstance().getGoodsById(item.Id);
                    UIManager.getInstance().showTips(String.Format(StringDefine.GET_ITEM_TIPS,itemInfoXml.Name+"X"+package.Content[i].Stack), Color.yellow);
                }
            }

            refreshRoleAttr();
        }
        // Counts the use before removing one of the item. refreshPanel then rebuilds the grid, and
        // initPanel drops the selection if the last unit was used up.
        GameTaskManager.getInstance().taskUseGoods(mSelectItemData.id);
        GameItemManager.getInstance().deleteItem(mSelectItemData.id, 1);
        refreshPanel(mCurType);
    }

    #endregion
    #region public function
    public static void openPanel()
    {
        UIManager.getInstance().activePanel("BagPanel", true, false, false, false);
    }

    //激活界面
    public override void activePanel()
    {
        // Assigned before base.activePanel runs.
        mCloseScript = "BagPanelAction";
        base.activePanel();

        SoundManager.getInstance().play("openUI", false, false, false, 1, false);
        // Static handle that BagPanelAction and BagItemAction use to reach this panel.
        instance = this;
        //资源加载
        resizeOptions(2);

        // Of the two option groups reserved above, group 0 gets the item grid in initPanel and
        // group 1 the enabled action button in refreshBtnState.
        mItemList = transform.Find("MainPanel/MagicList/ScrollView/Grid");
        mEquipBtn = transform.Find("MainPanel/BtnPanel/EquipBtn").GetComponent<UIButton>();
        mUseBtn = transform.Find("MainPanel/BtnPanel/UseBtn").GetComponent<UIButton>();
        mItemInfo = transform.Find("MainPanel/ItemInfo");
        mTips = transform.Find("MainPanel/MagicList/Tips").GetComponent<UILabel>();

        // Each child of TabGrid becomes a category tab in top_cats.
        for (int i = 0; i < transform.Find("MainPanel/MagicList/TabGrid").childCount; i++)
        {
            top_cats.Add(transform.Find("MainPanel/MagicList/TabGrid").GetChild(i));
        }

        // Rebuilds the grid for the remembered category and keeps the remembered selection.
        refreshPanel(mCurType);
        initScrollViewInfo(0, transform.Find("MainPanel/MagicList/ScrollView/Grid"), 4);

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
        // The grid is rebuilt from scratch on every call.
        clearListChildGameObjects(mItemList);
        List<ItemInfo> itemList = itemManager.getItemListByType(mCurType);
        // A selection no longer in the list (used up) gives way to the first item.
        if (!itemList.Contains(mSelectItemData))
        {
            mSelectItemData = null;
        }
        bool hasSelect = false;
        // If the remembered item is in the list, it stays selected. Otherwise the item at index 0
        // becomes selected, because mSelectItemData is null only until that iteration. With items
        // A, B, C and nothing remembered, A is selected; with B remembered, B is kept.
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemInfo item = itemList[i];
            GameObject itemObj = addChildGameObject(mItemList, "prefab/ui/public/EquipItem", string.Format("EquipItem{0}", i));
            BagItemAction action = itemObj.GetComponent<BagItemAction>();
            if (action == null)
            {
                action = itemObj.AddComponent<BagItemAction>();
            }
            if (mSelectItemData != null&&item==mSelectItemData)
            {
                hasSelect = true;
                mSelectItem = itemObj.transform;
                itemObj.GetComponent<UIButton>().state = UIButtonColor.State.Hover;       
            }
            // The action component carries the item's data and grid index back to clickItem.
            action.itemData = item;
            action.index = i;
            refreshItem(itemObj, item);

            if (mSelectItemData == null)
            {
                mSelectItemData = item;
                mSelectItem = itemObj.transform;
                itemObj.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
                hasSelect = true;
            }
        }
        mItemList.GetComponent<UIGrid>().Reposition();
        // Group 0 is refilled with the grid's children in their repositioned order.
        all_options[0].Clear();
        for (int i = 0; i < mItemList.childCount; i++)
        {
            all_options[0].Add(mItemList.GetChild(i));
        }
        mTips.gameObject.SetActive(mItemList.childCount > 0);
        // Reached only with an empty list, since a non-empty list always selects something.
        if (!hasSelect)
        {
            mSelectItemData = null;
        } 
        // mSelectItem may still hold a transform from an earlier build; its action index becomes
        // mSelectIndex. With no item at all, the grid cursor returns to the first slot.
        if (mSelectItem != null)
        {
            BagItemAction action = mSelectItem.GetComponent<BagItemAction>();
            mSelectIndex = action.index;
        }
        else
        {
            mSelectIndex=0;
            lastOptionIdx = 0;
            resetGridOption(0);
        }
        refreshInfoPanel(mSelectItemData);
        // Shows the empty marker when the category has no items, and a blank label otherwise.
        mTips.text = itemManager.getItemListByType(mCurType).Count == 0 ? "(空)" : string.Empty;
        mTips.gameObject.SetActive(true);
    }

    public void refreshPanel(BackpackType type, bool reopen = false)
    {
        mCurType = type;
        // Tab switches pass reopen, so the new category starts from its first item and the scroll
        // view returns to its start.
        if (reopen)
        {
            mSelectItemData = null;
            mSelectItem = null;
            mSelectIndex = 0;
        }
        // initPanel must run first, because the button states depend on the selection it settles.
        initPanel();
        refreshBtnState();
        refreshRoleAttr();
        if (reopen)
        {
            mItemList.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public void refreshBtnState()
    {
        // Group 1 is rebuilt to hold only the button that ends up enabled, so navigation skips
        // disabled buttons.
        all_options[1].Clear();
        if (mSelectItemData == null)
        {
            mEquipBtn.isEnabled = false;
            mUseBtn.isEnabled = false;
            return;
        }
        // Equip and Magic items can be equipped, Props can be used, and Material items have no
        // action.
        switch (mCurType)
        {
            case BackpackType.Equip:
                mEquipBtn.isEnabled = true;
                mUseBtn.isEnabled = false;
                all_options[1].Add(mEquipBtn.transform);
                break;
            case BackpackType.Props:
                mEquipBtn.isEnabled = false;
                mUseBtn.isEnabled = true;
                all_options[1].Add(mUseBtn.transform);
                break;
            case BackpackType.Magic:
                mEquipBtn.isEnabled = true;
                mUseBtn.isEnabled = false;
                all_options[1].Add(mEquipBtn.transform);
                break;
            case BackpackType.Material:
                mEquipBtn.isEnabled = false;
                mUseBtn.isEnabled = false;
                break;
        }
        // An empty category disables both buttons, whatever the type.
        if (itemManager.getItemListByType(mCurType).Count == 0)
        {
            mEquipBtn.isEnabled = false;
            mUseBtn.isEnabled = false;
        }
    }

    void refreshInfoPanel(ItemInfo itemData)
    {
        if (itemData != null)
        {
            mItemInfo.gameObject.SetActive(true);
            refreshItemInfo(transform.Find("MainPanel/ItemInfo"), itemData);
        }
        else
        {
            mItemInfo.gameObject.SetActive(false);
        }
        // The buttons follow every selection change.
        refreshBtnState();
    }
    #endregion
    #region notify action
    public void clickItem(Transform item, ItemInfo itemData, int index)
    {
        // Clears the highlight on the previous item before marking the new one.
        if (mSelectItem != null)
        {
            mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
        }
        mSelectItem = item;
        mSelectItemData = itemData;
        mSelectIndex = index;

        mSelectItem.Find("SelectSprite").gameObject.SetActive(true);
        refreshInfoPanel(mSelectItemData);
    }

    public void clickEquipBtn()
    {
        // Each equippable category hands off to its own panel, and this panel closes first.
        if (mCurType == BackpackType.Equip)
        {
            closePanel();
            EquipPanel.openPanel();
        }
        else if (mCurType == BackpackType.Magic)
        {
            closePanel();
            MagicPanel.openPanel();
        }
        else if (mCurType == BackpackType.Props)
        {
            closePanel();
            PropsPanel.openPanel();
        }
    }

    public void clickUseBtn()
    {
        // Dispatches on the item's type. Types not listed do nothing, but the sound at the end
        // still plays.
        switch (mSelectItemData.type)
        {
            case ItemType.Package:
                dealWithPackageCommon();
                break;
            case ItemType.WEEKCARD:
                dealWithPackageCommon();
                // A week card grants its package, then extends the card by 7 days. The start date
                // is set only when no days remain: a first use gives effectDay 7 starting now, and
                // a second use makes it 14 with the start date unchanged.
                WeekCard card = GameDataManager.getInstance().gameData.mHeroInfo.wekCrd;
                if (card.effectDay == 0)
                {
                    card.effectDate = DateTime.Now;
                }
                card.effectDay += 7; 
                break;
            case ItemType.Props:
                // Props cast a skill. The effectId is written as a string under param on the
                // hero's state board, the hero switches to the skill state, and one item is
                // consumed.
                Game.heroController.animator_fsm.board.add<string>("param", mSelectItemData.effectId.ToString()); //call skill id
                Game.heroController.animator_fsm.change(AnimatorFSMSkillState.STATE_NAME);
                GameTaskManager.getInstance().taskUseGoods(mSelectItemData.id);
                GameItemManager.getInstance().deleteItem(mSelectItemData.id, 1);
                refreshPanel(mCurType);
                break;
            case ItemType.SpecialProps:
                // Only this one special item id is handled. It adds its baseAttrId to the player's
                // energy and is consumed.
                if (mSelectItemData.id == 10330201)
                {
                    GamePlayerManager.getInstance().CurPlayer.Energy += mSelectItemData.baseAttrId;
                    GameTaskManager.getInstance().taskUseGoods(mSelectItemData.id);
                    GameItemManager.getInstance().deleteItem(mSelectItemData.id, 1);
                    refreshPanel(mCurType);
                }
                break;
        }

        SoundManager.getInstance().play("equip", false, false, false, 1, false);
    }


    public void close()
    {
        closePanel();
        // Returns to the navigator after closing.
        NavigatorPanel.openPanel();
    }
    #endregion
}
