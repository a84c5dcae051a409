/*
 * Runs the magic backpack screen. It lists the backpack's Magic items and four equipped magic
 * slots. The player picks a slot and an item, then equips with the button or a quick second click,
 * or unequips an item worn by the role. Item and slot clicks arrive through MagicItemAction and
 * MagicEquipedItemAction, and button clicks through MagicPanelAction, all via the static instance.
 * Selection is held in static fields, so the chosen slot index survives rebuilds and reopening,
 * and every successful equip or unequip calls initPanel to rebuild both grids.
 */
using System;

using UnityEngine;
using Schemas;

public class MagicEquipedItemAction : PanelBase
{
    public ItemInfo itemData;
    public int index;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnClick()
    {
        MagicPanel.instance.clickEquipedItem(transform, itemData);
    }
}

public class MagicItemAction : PanelBase
{
    public ItemInfo itemData;

    /// <summary>
    /// This is kept per item, so quick clicks on two different items each count as single clicks.
    /// </summary>
    private Single lastClickTime;

    // Use this for initialization
    void Start()
    {
        lastClickTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Time.realtimeSinceStartup keeps counting while the panel holds Time.timeScale at 0. A click
    /// within 0.2 s of the last recorded click equips instead of selecting, and that click does not
    /// update lastClickTime. For example, clicks at 1.00, 1.15 and 1.18 select, equip and equip,
    /// and a later click at 1.50 selects again and is recorded.
    /// </summary>
    void OnClick()
    {
        Single now = Time.realtimeSinceStartup;
        if (now - lastClickTime <= 0.2f)
        {
            MagicPanel.instance.clickEquipBtn();
        }
        else
        {
            lastClickTime = Time.realtimeSinceStartup;
            MagicPanel.instance.clickItem(transform, itemData);
        }

    }
}

/// <summary>
/// 背包界面
/// </summary>
public class MagicPanel : RoleInfoPanel
{
    /// <summary>
    /// Number of equipped slots built, whether or not each slot holds an item.
    /// </summary>
    private const Int32 MAX_COUNT = 4;

    public static MagicPanel instance = null;

    private static Transform mItemList;

    private static Transform mEquipedList;

    /// <summary>
    /// These are static, so the selection is shared by every MagicPanel and kept between openings;
    /// mSelectIndex is the slot that clickEquipBtn targets.
    /// </summary>
    private static Transform mSelectItem;
    private static Transform mSelectEquiped;
    private static ItemInfo mSelectItemData;
    private static ItemInfo mSelectEquipedData;
    private static int mSelectIndex;

    private Transform mItemInfo;
    private UILabel mTips;


    private Transform mEqipNode;
    private Transform mUnEquipNode;
    private UIButton mEquipBtn;
    private UIButton mUnEquipBtn;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        base.onUpdate();
        // Passes this panel's name so the help panel can close it and later reopen it.
        HelpPanelControl.instance.HelpSkip(transform.name);
    }

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("MagicPanel", false);
    }

    public static void openPanel()
    {
        UIManager.getInstance().activePanel("MagicPanel", true);
    }

    void Awake()
    {
        instance = this;
    }

    public override void activePanel()
    {
        mCloseScript = "MagicPanelAction";
        base.activePanel();

        SoundManager.getInstance().play("openUI");

        // These lookups run on every activation and must come before initPanel, which uses the
        // grids, the info panel and both buttons.
        mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
        mEquipedList = transform.Find("MainPanel/EquipedGrid");
        mItemInfo = transform.Find("MainPanel/InfoPanel");
        mTips = transform.Find("MainPanel/ListPanel/Tips").GetComponent<UILabel>();


        mEqipNode = transform.Find("MainPanel/ListPanel/EquipBtn");
        mUnEquipNode = transform.Find("MainPanel/ListPanel/UnEquipBtn");
        mEquipBtn = mEqipNode.GetComponent<UIButton>();
        mUnEquipBtn = mUnEquipNode.GetComponent<UIButton>();

        // Sets up three option lists: 0 for the equipped slots, 1 for the backpack items and 2 for
        // the visible action button. They must be sized before initPanel fills them.
        resizeOptions(3);

        initPanel();

        initScrollViewInfo(1, mItemList, 6);
        

        // Pauses play; deactivePanel restores Game.timeScale.
        Time.timeScale = 0f;
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
        Time.timeScale = Game.timeScale;
    }

    /// <summary>
    /// Rebuilds both grids from itemManager and clears the item selection, so no action button
    /// shows until an item is clicked again.
    /// </summary>
    public void initPanel()
    {

        refreshBtnState(null);
        clearListChildGameObjects(mItemList);
        mSelectItem = null;
        mSelectItemData = null;
        for (int i = 0; i < itemManager.getItemListByType(BackpackType.Magic).Count; i++)
        {
            ItemInfo itemData = itemManager.getItemListByType(BackpackType.Magic)[i];
            GameObject itemObj = addChildGameObject(mItemList,
                             "prefab/ui/public/EquipItem3", string.Format("EquipItem{0}", i));

            // Reuses an action that is already on the prefab and adds one only when it is missing.
            MagicItemAction itemAct = itemObj.GetComponent<MagicItemAction>();
            if (itemAct == null)
            {
                itemAct = itemObj.AddComponent<MagicItemAction>();
            }

            itemAct.itemData = itemData;
            refreshItem(itemObj, itemData);
        }
        mItemList.GetComponent<UIGrid>().Reposition();

        // Option list 1 is refilled from the grid's children after Reposition, so navigation
        // follows the rebuilt order.
        all_options[1].Clear();
        for (int i = 0; i < mItemList.childCount; i++)
        {
            all_options[1].Add(mItemList.GetChild(i));
        }

        clearListChildGameObjects(mEquipedList);
        mSelectEquiped = null;
        mSelectEquipedData = null;
        for (int i = 0; i < MAX_COUNT; i++)
        {
            ItemInfo itemData = itemManager.getEquipedMagicByIndex(i);
            GameObject itemObj = addChildGameObject(mEquipedList,
                             "prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", i));

            MagicEquipedItemAction itemAct = itemObj.GetComponent<MagicEquipedItemAction>();
            if (itemAct == null)
            {
                itemAct = itemObj.AddComponent<MagicEquipedItemAction>();
            }
            itemAct.itemData = itemData;
            itemAct.index = i;
            refreshItem(itemObj, itemData);
            // Reselects the slot remembered in mSelectIndex. After equipping into slot 2, for
            // example, the rebuilt grid keeps slot 2 selected and shows its item in the info
            // panel.
            if (i == mSelectIndex)
            {
                clickEquipedItem(itemObj.transform, itemData);
            }
        }
        mEquipedList.GetComponent<UIGrid>().Reposition();

        all_options[0].Clear();
        for (int i = 0; i < mEquipedList.childCount; i++)
        {
            all_options[0].Add(mEquipedList.GetChild(i));
        }

        if (mSelectItemData != null)
        {
            refreshInfoPanel(mSelectItemData);
        }
        mTips.gameObject.SetActive(true);
        // Shows the empty marker only when there are no Magic items.
        mTips.text = (itemManager.getItemListByType(BackpackType.Magic).Count == 0) ? "(空)" : string.Empty;
    }

    /// <summary>
    /// Hides both buttons and empties option list 2, then shows and enables equip for a backpack
    /// item or unequip for an item on the role. A null item or any other Local value leaves no
    /// button and an empty option list 2.
    /// </summary>
    private void refreshBtnState(ItemInfo itemData)
    {

        mEqipNode.gameObject.SetActive(false);
        mUnEquipNode.gameObject.SetActive(false);

        all_options[2].Clear();
        if (itemData == null)
        {
            //不显示按钮

        }
        else
        {
            switch (itemData.Local)
            {
                case LocalType.Backpack:
                    mEqipNode.gameObject.SetActive(true);
                    mEquipBtn.isEnabled = true;
                    all_options[2].Add(mEquipBtn.transform);

                    break;
                case LocalType.Role:

                    mUnEquipNode.gameObject.SetActive(true);
                    mUnEquipBtn.isEnabled = true;
                    all_options[2].Add(mUnEquipBtn.transform);

                    break;
            }
        }
    }

    private void refreshInfoPanel(ItemInfo itemData)
    {
        if (itemData != null)
        {
            mItemInfo.gameObject.SetActive(true);
            refreshItemInfo(transform.Find("MainPanel/InfoPanel"), itemData);
        }
        else
        {
            mItemInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns off the previous item's SelectSprite so only one item stays marked. refreshBtnState,
    /// run after the isEnabled lines, then decides which button shows.
    /// </summary>
    public void clickItem(Transform item, ItemInfo itemData)
    {
        if (mSelectItem != null)
        {
            mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
        }

        mSelectItem = item;
        mSelectItemData = itemData;
        mSelectItem.Find("SelectSprite").gameObject.SetActive(true);

        if (itemData.Local == LocalType.Role) //装备已经穿载状态
        {
            mEquipBtn.isEnabled = false;
        }
        else
        {
            mEquipBtn.isEnabled = true;
        }

        refreshBtnState(itemData);
        refreshInfoPanel(itemData);
    }

    /// <summary>
    /// Records the slot's index for clickEquipBtn and shows the slot's item; an empty slot passes
    /// null, which hides the info panel.
    /// </summary>
    public void clickEquipedItem(Transform item, ItemInfo itemData)
    {
        if (mSelectEquiped != null)
        {
            mSelectEquiped.Find("SelectSprite").gameObject.SetActive(false);
        }

        mSelectEquiped = item;
        mSelectEquipedData = itemData;
        MagicEquipedItemAction action = mSelectEquiped.GetComponent<MagicEquipedItemAction>();
        mSelectIndex = action.index;
        mSelectEquiped.Find("SelectSprite").gameObject.SetActive(true);
        refreshInfoPanel(itemData);
    }

    public void clickEquipBtn()
    {
        // Equipping needs both a slot and an item, and useMagic receives the item and the slot
        // index. The grids and role attributes refresh only on success, but the sound plays either
        // way.
        if ((mSelectEquiped != null) && (mSelectItemData != null))
        {
            Boolean used = GameItemManager.getInstance().useMagic(mSelectItemData, mSelectIndex);
            if (used)
            {
                initPanel();
                refreshRoleAttr();
            }
            SoundManager.getInstance().play("equip");


        }
    }

    public void clickUnEquipBtn()
    {
        // Only checks that an item is selected; refreshBtnState offers this button only for items
        // whose Local is Role.
        if (mSelectItem != null)
        {
            Boolean unloaded =  GameItemManager.getInstance().unLoadEquip(mSelectItemData);
            if (unloaded)
            {
                initPanel();
                refreshRoleAttr();
            }
            SoundManager.getInstance().play("equip");
        }
    }

    void close()
    {
        closePanel();
        NavigatorPanel.openPanel();
    }
}



///////////////////////////Sub Panel Action////////////////////////
public class MagicPanelAction : PanelBase
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Acts on the clicked object's exact name; any other name does nothing.
    /// </summary>
    void OnClick()
    {
        String name = transform.name;
        if (name.Equals("EquipBtn"))
        {
            MagicPanel.instance.clickEquipBtn();
        }
        else if (name.Equals("UnEquipBtn"))
        {
            MagicPanel.instance.clickUnEquipBtn();
        }
        else if (name.Equals("CloseButton"))
        {
            NavigatorPanel.openPanel();
            MagicPanel.closePanel();

        }


    }
}
