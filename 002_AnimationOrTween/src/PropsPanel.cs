/*
 * Runs the props backpack screen in the same pattern as the magic one. It shows a grid of the
 * backpack's Props entries whose type is Props, four equipped prop slots, an equip or unequip
 * button and an info panel. PropsItemAction and PropsEquipedItemAction forward clicks through the
 * static instance. Every rebuild selects backpack entry 0 when it passes the type filter, and
 * always selects slot 0, so equipping targets slot 0 until another slot is clicked. The game is
 * paused while the panel is open.
 */
using UnityEngine;
using Schemas;

public class PropsPanel : RoleInfoPanel {	
	
	private const int MAX_COUNT = 4;
	public static PropsPanel instance;
	
	private static Transform mItemList;
	private static Transform mEquipedList;
	private static Transform mSelectItem;
	private static Transform mSelectEquiped;
	private static ItemInfo mSelectItemData;
	private static ItemInfo mSelectEquipedData;
	
	private Transform mItemInfo;
	private UILabel mTips;
	private Transform mEqipNode;
	private Transform mUnEquipNode;
	private UIButton mEquipBtn;
	private UIButton mUnEquipBtn;
	
	
	/// <summary>
	/// Starts at 0 and is reset to 0 by every initPanel through its click on slot 0.
	/// </summary>
	private static int mSelectIndex = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		base.onUpdate();
		
		// Lets the help panel open from here and return to this panel.
		HelpPanelControl.instance.HelpSkip(transform.name);
	}
	
	public static void closePanel()
	{
		UIManager.getInstance().activePanel("PropsPanel", false);
	}
	
	public static void openPanel()
	{
		UIManager.getInstance().activePanel("PropsPanel", true);
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public override void activePanel()
	{
		mCloseScript = "PropsPanelAction";
		base.activePanel();
		
		SoundManager.getInstance().play("openUI");
		
		mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
		mEquipedList = transform.Find("MainPanel/EquipedGrid");
		mItemInfo = transform.Find("MainPanel/InfoPanel");
		
		mTips = transform.Find("MainPanel/ListPanel/Tips").GetComponent<UILabel>();
		
		mEqipNode = transform.Find("MainPanel/ListPanel/EquipBtn");
		mUnEquipNode = transform.Find("MainPanel/ListPanel/UnEquipBtn");

		mEquipBtn = mEqipNode.GetComponent<UIButton>();
		mUnEquipBtn = mUnEquipNode.GetComponent<UIButton>();
		
		// Three option lists: 0 holds the equipped slots, 1 the backpack items, 2 the action
		// button.
		resizeOptions(3);
		
		initPanel();
		initScrollViewInfo(1, mItemList, 3);
	    // Pauses play until deactivePanel restores Game.timeScale.
	    Time.timeScale = 0;
	}
	
	public override void deactivePanel()
	{
		base.deactivePanel();
		Time.timeScale = Game.timeScale;
	}
	
	/// <summary>
	/// Rebuilds both grids from itemManager; the earlier item selection is kept only if this
	/// rebuild selects something.
	/// </summary>
	public void initPanel()
    {
		refreshBtnState(null);
		
		
		PanelBase.clearListChildGameObjects(mItemList);
		bool hasSelect = false;
        for (int i = 0; i < itemManager.getItemListByType(BackpackType.Props).Count; i++)
        {
            ItemInfo item = itemManager.getItemListByType(BackpackType.Props)[i];
			// Entries of other types are left out, but i still counts them, so grid names can skip
			// numbers and the i == 0 test below refers to backpack entry 0.
			if(item.type != ItemType.Props)
				continue;
			
            GameObject child = PanelBase.addChildGameObject(mItemList, 
				"prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", i));
			
			PropsItemAction item_action = child.GetComponent<PropsItemAction>();
			if (item_action == null)
			{
				item_action = child.AddComponent<PropsItemAction>();
			}
			item_action.itemData = item;
			
			// The previously selected item gets the Hover state so it stands out in the new grid.
			if (mSelectItemData != null)
			{
				if (item == mSelectItemData)
				{
					hasSelect = true;
					child.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
				}
			}
			
			refreshItem(child, item);
			
			// Auto-selects backpack entry 0. This replaces mSelectItemData, so from here on the
			// comparison above and the info panel refer to entry 0.
			if (i == 0)
			{
				clickItem(child.transform, item);
				hasSelect = true;
			}
		}
		mItemList.GetComponent<UIGrid>().Reposition();
		
		all_options[1].Clear();
		for(int i=0;i<mItemList.childCount;i++){
			all_options[1].Add(mItemList.GetChild(i));
		}
		
		
		PanelBase.clearListChildGameObjects(mEquipedList);
		mSelectEquiped = null;
		mSelectEquipedData = null;
		for (int i = 0; i < MAX_COUNT; i++)
        {
            ItemInfo item = itemManager.getEquipedPropsByIndex(i);
            GameObject child = PanelBase.addChildGameObject(mEquipedList, 
				"prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", i));
			
			PropsEquipedItemAction item_action = child.GetComponent<PropsEquipedItemAction>();
			if (item_action == null)
			{
				item_action = child.AddComponent<PropsEquipedItemAction>();
			}
			item_action.itemData = item;
			item_action.index = i;
			refreshItem(child, item);
			
			// Always selects slot 0 and so resets mSelectIndex, which means equipping targets slot
			// 0 after each rebuild.
			if (i == 0)
			{
				clickEquipedItem(child.transform, item);
			}
		}
		mEquipedList.GetComponent<UIGrid>().Reposition();
		
		all_options[0].Clear();
		for(int i=0;i<mEquipedList.childCount;i++){
			all_options[0].Add(mEquipedList.GetChild(i));
		}
		
		// When nothing was selected in this rebuild, the old item is dropped, so clickEquipBtn
		// cannot equip an item that is no longer shown.
		if (!hasSelect)
		{
			mSelectItemData = null;
		}
		// Runs after the slot 0 click, so the selected backpack item's details replace those of
		// slot 0's item.
		if (mSelectItemData != null)
		{
			refreshInfoPanel(mSelectItemData);
		}
		
		mTips.gameObject.SetActive(true);
		// Uses the grid's child count, so filtered-out entries do not count.
		if (mItemList.childCount == 0)
        {
			
			mTips.text = "(空)";
		}
		else 
        {
			mTips.text = "";
		}
    }
	
	void refreshInfoPanel(ItemInfo itemData)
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
	/// Shows at most one button: equip for a backpack item, unequip for an item on the role, none
	/// for null. It also replaces the contents of option list 2.
	/// </summary>
	void refreshBtnState(ItemInfo itemData)
	{
		mEqipNode.gameObject.SetActive(false);
		mUnEquipNode.gameObject.SetActive(false);
		all_options[2].Clear();
		if (itemData == null)
		{
			mUnEquipNode.gameObject.SetActive(false);
			mEqipNode.gameObject.SetActive(false);
			return;
		}
		switch(itemData.Local)
		{
		case LocalType.Backpack:
			mEqipNode.gameObject.SetActive(true);
			all_options[2].Add(mEquipBtn.transform);
			break;
		case LocalType.Role:
			mUnEquipNode.gameObject.SetActive(true);
			all_options[2].Add(mUnEquipBtn.transform);
			break;
		}
	}
	
	/// <summary>
	/// Turns off the previous item's SelectSprite so only one item stays marked. refreshBtnState,
	/// run afterwards, rebuilds option list 2 and the button visibility from Local.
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
		all_options[2].Clear();
		if (itemData.Local == LocalType.Role)
		{
			mEquipBtn.isEnabled = false;
		}
		else
		{
			mEquipBtn.isEnabled = true;
			all_options[2].Add(mEquipBtn.transform);
		}
		
		refreshBtnState(itemData);
		refreshInfoPanel(itemData);
	}
	
	/// <summary>
	/// Records the slot's index for clickEquipBtn and shows that slot's item in the info panel.
	/// </summary>
	public void clickEquipedItem(Transform item, ItemInfo itemData)
	{
		if (mSelectEquiped != null)
		{
			mSelectEquiped.Find("SelectSprite").gameObject.SetActive(false);
		}
		mSelectEquiped = item;
		mSelectEquipedData = itemData;
		
		PropsEquipedItemAction item_action = mSelectEquiped.GetComponent<PropsEquipedItemAction>();
		mSelectIndex = item_action.index;
		
		mSelectEquiped.Find("SelectSprite").gameObject.SetActive(true);
		refreshInfoPanel(itemData);
	}
	
	public void clickEquipBtn()
	{
		// Equipping needs a slot and an item, and useProps gets the item and the slot index. The
		// rebuild runs only on success, but the sound plays either way.
		if (mSelectEquiped != null && mSelectItemData != null)
		{
			bool isSucc = GameItemManager.getInstance().useProps(mSelectItemData, mSelectIndex);
			if (isSucc)
			{
				initPanel();
				refreshRoleAttr();
			}
			SoundManager.getInstance().play("equip");
		}
	}
	public void clickUnEquipBtn()
	{
		// Only checks that an item is selected, then passes its data to unLoadEquip.
		if (mSelectItem != null)
		{
			bool isSucc = GameItemManager.getInstance().unLoadEquip(mSelectItemData);
		    if (isSucc)
		    {
                initPanel();
				refreshRoleAttr();
		    }
			SoundManager.getInstance().play("equip");
		}
	}
	
	public void close()
	{
		closePanel();
		NavigatorPanel.openPanel();
	}
}

public class PropsEquipedItemAction : PanelBase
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
        PropsPanel.instance.clickEquipedItem(transform, itemData);
    }
}

public class PropsItemAction : PanelBase
{
    public ItemInfo itemData;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// A single click only selects the item; unlike MagicItemAction, there is no quick-second-click
    /// equip.
    /// </summary>
    void OnClick()
    {
        PropsPanel.instance.clickItem(transform, itemData);
    }
}
