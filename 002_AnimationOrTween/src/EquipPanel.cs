/*
 * Shows the hero's three equipped slots above a scrolling list of backpack equipment, tracks one
 * selected row, and equips or unequips that row's item through the item manager. activePanel
 * caches the child nodes, then initPanel rebuilds both lists; each row gets an EquipItemAction
 * that calls clickItem back. clickItem highlights the row and chooses which action button and info
 * panel to show. After a successful equip or unequip the whole panel is rebuilt. The selection
 * fields are static, so they outlive each rebuild and each reopening, and game time stays paused
 * while the panel is open.
 */
using UnityEngine;


public class EquipPanel : RoleInfoPanel 
{ 
	/// <summary>
	/// Number of equipped slots; addEquipedItem maps slot i to ItemType.Weapon plus i, so slots 0
	/// to 2 cover three consecutive item types.
	/// </summary>
	private const int MAX_COUNT = 3;

	public static EquipPanel instance;

	private static Transform mItemList;
	private static Transform mEquipedList;
	/// <summary>
	/// Static selection state, kept across rebuilds so initPanel can reselect the same backpack
	/// position.
	/// </summary>
	private static Transform mSelectItem;
    private static ItemInfo mSelectItemData;


	private Transform mItemInfo;

    private UILabel mTips;

	private Transform mEqipNode;
	private Transform mUnEquipNode;
	private UIButton mEquipBtn;
	private UIButton mUnEquipBtn;
    /// <summary>
    /// Backpack index of the selected row; addNomalItem reselects the row whose index matches after
    /// each rebuild.
    /// </summary>
    private int mSelectIndex ;

	void Start()
	{
	}

	void Update ()
	{
		onUpdate();
        HelpPanelControl.instance.HelpSkip(transform.name);
    }

	public static void closePanel()
	{
		UIManager.getInstance().activePanel("EquipPanel", false,false, false,false);
	}

	public static void openPanel()
	{
		UIManager.getInstance().activePanel("EquipPanel", true ,false, false, false);
	}	


	void Awake()
	{
		instance = this;
	}

	public override void activePanel()
	{
		mCloseScript = "EquipPanelAction";
		base.activePanel();
		SoundManager.getInstance().play("openUI");

	    mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
	    mEquipedList = transform.Find("MainPanel/EquipedGrid");
		mItemInfo = transform.Find("MainPanel/InfoPanel");
        mEqipNode = transform.Find("MainPanel/ListPanel/EquipBtn");
        mUnEquipNode = transform.Find("MainPanel/ListPanel/UnEquipBtn");
		mEquipBtn = mEqipNode.GetComponent<UIButton>();
		mUnEquipBtn = mUnEquipNode.GetComponent<UIButton>();

         mTips = transform.Find("MainPanel/ListPanel/Tips").GetComponent<UILabel>();

		// Three option groups, filled by initPanel and refreshBtnState: 0 holds the equipped
		// slots, 1 the backpack rows, 2 the one usable action button.
		resizeOptions(3);
		initPanel();
		initScrollViewInfo(1,transform.Find("MainPanel/ListPanel/ScrollView/Grid"),8);
		// Freezes game time while the panel is open; deactivePanel restores Game.timeScale.
		Time.timeScale = 0;
	}

	public override void deactivePanel()
	{
		base.deactivePanel();
		Time.timeScale = Game.timeScale;
	}

	public void initPanel()
	{
        // Resets the buttons to a disabled unequip button before the rows are rebuilt, so nothing
        // is actionable until a row is selected.
        refreshBtnState(LocalType.Backpack, null);
		clearListChildGameObjects(mEquipedList);
		for(int i = 0;i < MAX_COUNT;i++)
		{
			addEquipedItem(i);
		}
		mEquipedList.GetComponent<UIGrid>().Reposition();
        all_options[0].Clear();
        for (int j = 0; j < mEquipedList.childCount; j++)
        {
            all_options[0].Add(mEquipedList.GetChild(j));
        }

        // Cleared so the check after the loop can tell whether any backpack row matched
        // mSelectIndex.
        mSelectItemData = null;
        if (mSelectItem != null)
        {
            // Equipped rows never set index, so it reads 0 for them, and a rebuild after selecting
            // one reselects the first backpack row.
            mSelectIndex = mSelectItem.GetComponent<EquipItemAction>().index;
        }
		
        clearListChildGameObjects(mItemList);
        for (int j = 0; j < itemManager.getItemListByType(BackpackType.Equip).Count; j++)
        {
            addNomalItem(j);
		}
		mItemList.GetComponent<UIGrid>().Reposition();
        // No row matched, for example two backpack items with mSelectIndex 5, so the info panel is
        // hidden and the reset buttons remain.
        if (mSelectItemData == null)
        {
            refreshInfoPanel(mSelectItemData);
        }

        mTips.gameObject.SetActive(true);
        // The placeholder text appears only when no backpack equipment exists; otherwise the label
        // is blanked.
        this.mTips.text = itemManager.getItemListByType(BackpackType.Equip).Count == 0 ? "(空)" : string.Empty;
        all_options[1].Clear();
        for (int j = 0; j < mItemList.childCount; j++)
        {
            all_options[1].Add(mItemList.GetChild(j));
        }
	
    }

	private void addNomalItem(int index)
	{
        ItemInfo data = itemManager.getItemListByType(BackpackType.Equip)[index];
		GameObject itemGo = addChildGameObject(mItemList,"prefab/ui/public/EquipItem",string.Format("EquipItem{0}",index));
		
        EquipItemAction action = itemGo.GetComponent<EquipItemAction>();
		if(action == null)
		{
			action = itemGo.AddComponent<EquipItemAction>();
		}
		action.itemData = data;
		action.localType = LocalType.Backpack;
        action.index = index;


        refreshItem(itemGo, data);

		// Reselects the previous position; clickItem also sets mSelectItemData, which initPanel
		// checks after the loop.
		if(index == mSelectIndex)
		{
			clickItem(itemGo.transform,data,LocalType.Backpack,index);
		}

    }

	private void addEquipedItem(int index)
	{
        // The slot index becomes an item type offset from Weapon: index 1 gives
        // (int)ItemType.Weapon + 1.
        ItemType type = (ItemType)(index + (int)ItemType.Weapon) ;
        ItemInfo itemData = itemManager.getEquipedEquipByItemType(type);
        GameObject go = addChildGameObject(mEquipedList, "prefab/ui/public/EquipItem", string.Format("EquipItem{0}", index));
		
        EquipItemAction action = go.GetComponent<EquipItemAction>();
		if(action == null)
		{
			action = go.AddComponent<EquipItemAction>();
		}
		action.itemData = itemData;
		action.localType = LocalType.Role;

		refreshItem(go, itemData);
		

	}

	private void refreshInfoPanel(ItemInfo itemData)
	{
		if(itemData != null)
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
	/// Hides both buttons and clears option group 2, then shows one button: a disabled unequip
	/// button when nothing is selected, otherwise the button matching the item's own Local value.
	/// The type argument is not consulted.
	/// </summary>
	private void refreshBtnState(LocalType type,ItemInfo itemData)
	{
        mEqipNode.gameObject.SetActive(false);
        mUnEquipNode.gameObject.SetActive(false);
        all_options[2].Clear();

		if(itemData == null)
		{
			mUnEquipNode.gameObject.SetActive(true);
			mUnEquipBtn.isEnabled = false;
		}
		else 
		{
			switch(itemData.Local)
			{
				case LocalType.Backpack:
				{
					 mEqipNode.gameObject.SetActive(true);
					 mEquipBtn.isEnabled = true;
					 all_options[2].Add(mEquipBtn.transform);
					break;
				}
				case LocalType.Role:
				{
					mUnEquipNode.gameObject.SetActive(true);
					mUnEquipBtn.isEnabled = true;
					 all_options[2].Add(mUnEquipBtn.transform);
					break;
				}
			}
		}
	}

	public void clickItem(Transform item ,ItemInfo itemData,LocalType localType,int index)
	{
		// Turns off the previous row's highlight; every row prefab needs a SelectSprite child.
		if(mSelectItem != null)
		{
            mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
		}

		mSelectItem = item;
		mSelectItemData = itemData;
        mSelectIndex = index;
        mSelectItem.Find("SelectSprite").gameObject.SetActive(true);

		refreshBtnState(localType,itemData);
		refreshInfoPanel(itemData);

	}

	public void clickEquipBtn()
	{
		if(mSelectItem != null)
		{
            // The panel and role stats are rebuilt only when the manager reports success; the
            // sound plays either way.
            bool used = GameItemManager.getInstance().useEquip(mSelectItemData);
			if(used)
			{
				initPanel();
                refreshRoleAttr();
			}
            SoundManager.getInstance().play("equip");

		}
	}

	public void clickUnEquipBtn()
	{
		if(mSelectItem != null)
		{

            bool unloaded = GameItemManager.getInstance().unLoadEquip(mSelectItemData);
			if(unloaded)
			{
				initPanel();
                refreshRoleAttr();
            }
            SoundManager.getInstance().play("equip");
		}

	}

    public void close()
    {
        // Closes this panel and returns to the navigator panel.
        EquipPanel.closePanel();
        NavigatorPanel.openPanel();
    }

}
