/*
 * Shows the role's equipped gear, magic items and combat attributes, and pauses game time while
 * open. Awake publishes the instance. activePanel sets the close handler type, runs the shared
 * header setup, caches the two item grids and the info panel, and rebuilds them in initPanel. It
 * then sets Time.timeScale to 0, and deactivePanel restores that value from Game.timeScale. The
 * grid transforms are static, so every instance shares them.
 */
using UnityEngine;
using System;

public class RoleIntroPanel : RoleInfoPanel {	
	
	private const int MAX_COUNT = 3;
	public static RoleIntroPanel instance;
	
	private static Transform mItemList;
	private static Transform mEquipedList;
	private static Transform mSelectItem;
	private static ItemInfo mSelectItemData;
	
	private Transform mItemInfo;
	private UILabel mTips;
	private Transform mEqipNode;
	private Transform mUnEquipNode;
	
	private UIButton mEquipBtn;
	private UIButton mUnEquipBtn;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Unity keeps calling Update when timeScale is 0, so the select-key close in the base
		// onUpdate still works while this panel has the game paused.
		base.onUpdate();

		HelpPanelControl.instance.HelpSkip(transform.name);
	}
	
	public static void closePanel()
	{
		UIManager.getInstance().activePanel("RoleIntroPanel", false);
	}
	
	public static void openPanel()
	{
		UIManager.getInstance().activePanel("RoleIntroPanel", true);
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public override void activePanel()
	{
		// This has to be set before base.activePanel, which hands mCloseScript to the close
		// button's handler.
		mCloseScript = "RoleIntroPanelAction";
		base.activePanel();
		
		SoundManager.getInstance().play("openUI");
		
		mItemList = transform.Find("MainPanel/ListPanel");
		mEquipedList = transform.Find("MainPanel/EquipedGrid/Grid");
		mItemInfo = transform.Find("MainPanel/InfoPanel");
		
		initPanel();
		Time.timeScale = 0;
	}
	
	public override void deactivePanel()
	{
		base.deactivePanel();
		Time.timeScale = Game.timeScale;
	}
	
	public void initPanel ()
	{
		
		// Existing children are cleared first, so reopening the panel rebuilds the slots instead
		// of appending duplicates.
		PanelBase.clearListChildGameObjects(mEquipedList);
		for(int i=0; i<MAX_COUNT; i++)
		{
			addEquipedItem(i);
		}
		// Reposition runs after all slots are added, so the grid lays out the final set.
		mEquipedList.GetComponent<UIGrid>().Reposition();
		
		PanelBase.clearListChildGameObjects(mItemList);
		// There are four magic slots, indices 0 to 3, which are counted separately from MAX_COUNT
		// for equipment.
		for(int i=0; i<4; i++)
		{
			addMagicItem(i);
		}
		mItemList.GetComponent<UIGrid>().Reposition();

		// This calls this class's private refreshRoleAttr, which hides the base's public one; the
		// base version has already filled the header during base.activePanel.
		refreshRoleAttr();
	}
	
	private void addMagicItem(int index)
	{
		// A slot with no item gets a null here, which refreshItem draws as an empty slot.
		ItemInfo item = itemManager.getEquipedMagicByIndex(index);
		GameObject child = PanelBase.addChildGameObject(mItemList, 
				"prefab/ui/public/EquipItem", string.Format("EquipItem2{0}", index));
		
		refreshItem(child, item);
	}
	
	private void addEquipedItem(int index)
	{
		
		// The slot index is offset into ItemType: index 0 looks up type value 11, and index 2
		// looks up 13.
		ItemType type = (ItemType)(index + 11);
		
		ItemInfo item = itemManager.getEquipedEquipByItemType(type);
		GameObject child = PanelBase.addChildGameObject(mEquipedList, 
				"prefab/ui/public/EquipItem", string.Format("EquipItem2{0}", index));
		
		refreshItem(child, item);
	}
	
	
	private void refreshRoleAttr()
    {
		PlayerInfo heroAttr = GamePlayerManager.getInstance().CurPlayer;
		// The paths are relative to this panel's root, not to the header prefab. The eight rows
		// are filled in the order their attributes are listed, not in row-number order.
		string panel = "InfoPanel/Attr";
		setChildLabelText(panel + "1/Type", ItemTool.getAttrName("attrHp"));
        setChildLabelText(panel + "1/Value", heroAttr.MaxHp.ToString());

        setChildLabelText(panel + "2/Type", ItemTool.getAttrName("attrMp"));
        setChildLabelText(panel + "2/Value", heroAttr.MaxMp.ToString());
		
		setChildLabelText(panel + "5/Type", ItemTool.getAttrName("attrAtk"));
        setChildLabelText(panel + "5/Value", heroAttr.PhyAtk.ToString());

		setChildLabelText(panel + "6/Type", ItemTool.getAttrName("attrDef"));
        setChildLabelText(panel + "6/Value", heroAttr.PhyDef.ToString());
		
		setChildLabelText(panel + "3/Type", ItemTool.getAttrName("attrCrit"));
        setChildLabelText(panel + "3/Value", heroAttr.CritPercent.ToString());

		setChildLabelText(panel + "4/Type", ItemTool.getAttrName("attrCritDmg"));
        setChildLabelText(panel + "4/Value", heroAttr.CritDamagePercent.ToString());
		
		setChildLabelText(panel + "7/Type", ItemTool.getAttrName("attrMagAtk"));
        setChildLabelText(panel + "7/Value", heroAttr.MagAtk.ToString());

		setChildLabelText(panel + "8/Type", ItemTool.getAttrName("attrMagDef"));
        setChildLabelText(panel + "8/Value", heroAttr.MagDef.ToString());
    }
	
	private void close()
	{
		closePanel();
		NavigatorPanel.openPanel();
	}
}
