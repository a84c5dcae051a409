/*
 * Drives the in-stage menu and its panels through simulated clicks and pad presses, then checks
 * game state, the UI tree and the save file. Each test starts a new player in a stage with
 * Device.NewPlayerInStage and opens a panel from the menu button or with Device.FromMenu. Panels
 * are then found by path under the shared container prefix C, and the Items and Player singletons
 * are queried. Engine.Tick and Engine.Run advance frames; the tests tick after clicks that switch
 * panels and before checking which panel is open. A Time.timeScale of 0 marks a paused game, and
 * Game.timeScale is the running speed the game must return to.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 21-25 and 37-40: main menu, bag, equipment, magics, quick slots, stats, help, settings, dialogs.
public class MenuTests
{
	/// <summary>
	/// Every panel path starts with C. The leading slash makes GameObject.Find match from the scene
	/// root, so C plus a panel name addresses a direct child of the container.
	/// </summary>
	const string C = "/UI Root/Container/";
	const string Menu = C + "NavigatorPanel";

	/// <summary>
	/// Items and Player fetch their singletons on every access, so each call sees whatever instance
	/// and player are current at that moment.
	/// </summary>
	static GameItemManager Items { get { return GameItemManager.getInstance(); } }
	static PlayerInfo Player { get { return GamePlayerManager.getInstance().CurPlayer; } }
	/// <summary>
	/// GameObject.Find returns only active objects, so Open is false both for a destroyed panel and
	/// for one that is merely deactivated.
	/// </summary>
	static bool Open(string panel) { return GameObject.Find(C + panel) != null; }

	[Fact]
	public void MainMenuOpensEachPanelPausesAndSavesOnClose()
	{
		string run = Device.NewPlayerInStage();
		Device.Click(C + "TopMenuPanel/DropButton");
		Assert.True(Open("NavigatorPanel"));
		Assert.Equal(0, Time.timeScale);
		// The package-center Icon child must exist exactly when sign-in or the week card can be
		// claimed, and the task Icon exactly when hasTaskFinished is set.
		Assert.Equal(SignInPanel.checkCanSignIn() || WeekCardPanel.checkCanRecieveWeekCard(),
			GameObject.Find(Menu + "/ButtonGrid/8_PackageCenterButton/Icon") != null);
		Assert.Equal(TopMenuPanelAction.hasTaskFinished, GameObject.Find(Menu + "/ButtonGrid/TaskButton/Icon") != null);

		// Each row pairs a menu button with the panel it must open. The rows are clicked in this
		// order.
		string[,] targets = { { "RoleButton", "RoleIntroPanel" }, { "EquipButton", "EquipPanel" }, { "BagButton", "BagPanel" },
			{ "MagicButton", "MagicPanel" }, { "PropButton", "PropsPanel" }, { "StrengthenButton", "StrengthenPanel" },
			{ "ForgeButton", "ForgePanel" }, { "TaskButton", "TaskPanel" }, { "ShopButton", "ShopPanel" },
			{ "8_PackageCenterButton", "WeekPanel" }, { "SetButton", "SystemSettingPanel" }, { "HelpButton", "HelpPanel" } };
		for (int i = 0; i < targets.GetLength(0); i++) {
			Device.Click(Menu + "/ButtonGrid/" + targets[i, 0]);
			Engine.Tick();
			Assert.False(Open("NavigatorPanel"));
			Assert.True(Open(targets[i, 1]), targets[i, 1]);
			Assert.Equal(0, Time.timeScale);
			// The target is closed directly rather than through its own close button, so the next
			// line reopens the menu by hand. Run(2) then lets the menu come up before the next
			// row's click.
			UIManager.getInstance().activePanel(targets[i, 1], false);
			NavigatorPanel.openPanel();
			Engine.Run(2);
		}

		// Closing the menu saves and resumes; the pad's select opens it again and closes it.
		Player.mGold = 4321;
		// The distinctive gold value set just before this click lets the file check below prove
		// that closing the menu wrote current state to disk.
		Device.Click(Menu + "/RoleInfoPanel/CloseButton");
		Assert.False(Open("NavigatorPanel"));
		Assert.Equal(Game.timeScale, Time.timeScale);
		Assert.Contains("<gold>4321</gold>", File.ReadAllText(Path.Combine(run, "persistent", "gamedb.dat")));
		Device.Press(KeyCode.JoystickButton6, 1);
		// A tick is needed before the open check here. Closing on the next press is checked with
		// no tick, so the menu is expected to close within the same call.
		Engine.Tick();
		Assert.True(Open("NavigatorPanel"));
		Device.Press(KeyCode.JoystickButton6, 1);
		Assert.False(Open("NavigatorPanel"));
		Assert.Equal(Game.timeScale, Time.timeScale);

		// The menu button tapped again while the menu is open keeps the game paused.
		Device.Click(C + "TopMenuPanel/DropButton");
		// The second tap must neither toggle the menu shut nor resume time.
		Device.Click(C + "TopMenuPanel/DropButton");
		Assert.True(Open("NavigatorPanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void BagListsByTabAndUsesPackagesCardsPropsAndPotions()
	{
		Device.NewPlayerInStage();
		foreach (int id in new[] { 10310101, 10330201, 10610101, 10640101, 10110101 }) Items.addItemInBag(id);
		// Energy starts low so that the rise to 60 after the potion is the potion's effect.
		Player.energy = 10;
		Device.FromMenu("BagButton");
		string bag = "BagPanel/MainPanel/";
		// No tab has been clicked yet and the info label already names an item, so the bag selects
		// an entry on opening.
		Assert.Equal("青铜剑", Device.Text(C + bag + "ItemInfo/NameLabel"));
		Device.Click(C + bag + "MagicList/TabGrid/PropsToggle");
		// The props tab holds four of the five added ids, and selecting the tab moves the
		// selection to its first entry.
		Assert.Equal(4, GameObject.Find(C + bag + "MagicList/ScrollView/Grid").transform.childCount);
		Assert.Equal("回春丹", Device.Text(C + bag + "ItemInfo/NameLabel"));

		// The gift package: purse up, its goods in the bag, one tip per goods.
		int gold = Player.mGold, stones = Player.mPriceRmb;
		Device.Click(C + bag + "MagicList/ScrollView/Grid/EquipItem2");
		Device.Click(C + bag + "BtnPanel/UseBtn");
		Assert.Equal(gold + 1000, Player.mGold);
		Assert.Equal(stones + 50, Player.mPriceRmb);
		// One 10330201 was added at the start, so the package supplied two more (1 + 2 = 3).
		// 10330301 came only from the package.
		Assert.Equal(3, Items.getSameItemNum(10330201));
		Assert.Equal(1, Items.getSameItemNum(10330301));
		// The package was a single item, so using it removes its entry altogether.
		Assert.Null(Items.getItem(10610101));
		// The used-up package hands the selection to the first item.
		Assert.Equal("回春丹", Device.Text(C + bag + "ItemInfo/NameLabel"));
		// The use button stays enabled after the selection moves, so the next item can be used
		// without reselecting it.
		Assert.True(GameObject.Find(C + bag + "BtnPanel/UseBtn").GetComponent<UIButton>().isEnabled);
		Engine.Run(20);
		// The two kinds of goods received account for the two children.
		Assert.Equal(2, GameObject.Find(C + "TipsPanel").transform.childCount);

		// The week card starts seven days; the potion refills energy; the prop is cast.
		Device.Click(C + bag + "MagicList/ScrollView/Grid/EquipItem2");
		// With the package gone from the grid, the third slot now holds the week card; the name is
		// checked before it is used.
		Assert.Equal("周卡", Device.Text(C + bag + "ItemInfo/NameLabel"));
		Device.Click(C + bag + "BtnPanel/UseBtn");
		Assert.Equal(7, GameDataManager.getInstance().gameData.mHeroInfo.wekCrd.effectDay);
		// The package gave 50, so the week card itself added 60 (50 + 60 = 110).
		Assert.Equal(stones + 110, Player.mPriceRmb);
		Device.Click(C + bag + "MagicList/ScrollView/Grid/EquipItem1");
		Device.Click(C + bag + "BtnPanel/UseBtn");
		Assert.Equal(60, Player.energy);
		Device.Click(C + bag + "MagicList/ScrollView/Grid/EquipItem0");
		Device.Click(C + bag + "BtnPanel/UseBtn");
		Assert.Null(Items.getItem(10310101));
		// The prop was a single item, so it leaves the bag. Using it must put the hero's animator
		// FSM into the skill state.
		Assert.Equal(AnimatorFSMSkillState.STATE_NAME, Game.heroController.animator_fsm.current_state_name);

		// Equip on the equipment tab goes to the equipment panel.
		Device.Click(C + bag + "MagicList/TabGrid/EquipToggle");
		Device.Click(C + bag + "BtnPanel/EquipBtn");
		Engine.Tick();
		Assert.False(Open("BagPanel"));
		// With the equipment tab selected, EquipBtn closes the bag and opens the equipment panel
		// after a frame.
		Assert.True(Open("EquipPanel"));

		// An item handed over whole stays in the bag.
		Assert.True(Items.addItemInBag(Items.createNewItem(10410101)));
		// The overload that takes an already created item returns true, and the count of 1 shows
		// it was stored once.
		Assert.Equal(1, Items.getSameItemNum(10410101));
	}

	[Fact]
	public void EquipRefusesHighLevelSwapsTheWornItemAndUpdatesStats()
	{
		Device.NewPlayerInStage();
		foreach (int id in new[] { 10110101, 10110201, 10120101 }) Items.addItemInBag(id);
		Items.useEquip(Items.getItem(10120101));
		Device.FromMenu("EquipButton");
		string list = C + "EquipPanel/MainPanel/ListPanel/";
		// The baseline attack is taken after 10120101 is worn, so only weapon changes move PhyAtk
		// below. The list entries follow add order, worn items included.
		int atk = Player.PhyAtk;

		Device.Click(list + "ScrollView/Grid/EquipItem1");
		Device.Click(list + "EquipBtn");
		Assert.Equal(LocalType.Backpack, Items.getItem(10110201).Local);
		// At the starting level 10110201 is refused: it stays in the backpack and attack is
		// unchanged.
		Assert.Equal(atk, Player.PhyAtk);

		Device.Click(list + "ScrollView/Grid/EquipItem0");
		Device.Click(list + "EquipBtn");
		Assert.Equal(LocalType.Role, Items.getItem(10110101).Local);
		// Wearing 10110101 adds 20 to PhyAtk, and equipped-grid slot 0 shows it.
		Assert.Equal(atk + 20, Player.PhyAtk);
		Assert.Equal("青铜剑", Device.Text(C + "EquipPanel/MainPanel/EquipedGrid/EquipItem0/NameLabel"));

		// Another weapon takes the slot and sends the worn one back to the bag.
		Player.Lv = 5;
		// Lv 5 was set just above and this same entry now equips. Its level requirement therefore
		// lies above the starting level and no higher than 5.
		Device.Click(list + "ScrollView/Grid/EquipItem1");
		Device.Click(list + "EquipBtn");
		Assert.Equal(LocalType.Backpack, Items.getItem(10110101).Local);
		Assert.Equal(Items.getItem(10110201), Items.getEquipedEquipByItemType(ItemType.Weapon));

		Device.Click(list + "ScrollView/Grid/EquipItem2");
		Device.Click(list + "UnEquipBtn");
		Assert.Equal(LocalType.Backpack, Items.getItem(10120101).Local);
		// Unequipping empties equipped slot 1. The comparison is exact, so the label's leading
		// space matters.
		Assert.Equal(" 空", Device.Text(C + "EquipPanel/MainPanel/EquipedGrid/EquipItem1/NameLabel"));
	}

	[Fact]
	public void MagicGoesIntoTheChosenSlotAndComesOff()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10210101);
		Items.addItemInBag(10210201);
		Device.FromMenu("MagicButton");
		string panel = C + "MagicPanel/MainPanel/";
		// The target slot is chosen before the list entry, and the equip goes to that slot rather
		// than the first free one.
		Device.Click(panel + "EquipedGrid/EquipItem2");
		Device.Click(panel + "ListPanel/ScrollView/Grid/EquipItem1");
		Device.Click(panel + "ListPanel/EquipBtn");
		Assert.Equal(Items.getItem(10210201), Items.getEquipedMagicByIndex(2));
		Assert.Equal("寒冰心法", Device.Text(C + "MagicPanel/MainPanel/EquipedGrid/EquipItem2/NameLabel"));

		// Unequipping is done by selecting the magic in the list, not the slot. Slot 2 empties and
		// the item returns to the backpack.
		Device.Click(panel + "ListPanel/ScrollView/Grid/EquipItem1");
		Device.Click(panel + "ListPanel/UnEquipBtn");
		Assert.Null(Items.getEquipedMagicByIndex(2));
		Assert.Equal(LocalType.Backpack, Items.getItem(10210201).Local);
	}

	[Fact]
	public void PropsGoIntoQuickSlotsByPadAndComeOff()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10310101, 5);
		Items.addItemInBag(10310201, 5);
		Device.FromMenu("PropButton");
		PropsPanel props = PropsPanel.instance;

		// atk on slot 0, then on the first prop: the item list stays reachable, the button is next.
		Device.Press(KeyCode.JoystickButton0, 1);
		Device.Press(KeyCode.JoystickButton0, 1);
		// all_options holds the pad's navigation rows. After two presses, row 1 still lists both
		// props and row 2 holds only the equip button, which the third press activates.
		Assert.Equal(new[] { "EquipItem0", "EquipItem1" }, props.all_options[1].ConvertAll(t => t.name));
		Assert.Equal(new[] { "EquipBtn" }, props.all_options[2].ConvertAll(t => t.name));
		Device.Press(KeyCode.JoystickButton0, 1);
		Assert.Equal(Items.getItem(10310101), Items.getEquipedPropsByIndex(0));

		string panel = C + "PropsPanel/MainPanel/";
		Device.Click(panel + "ListPanel/ScrollView/Grid/EquipItem0");
		Device.Click(panel + "ListPanel/UnEquipBtn");
		Assert.Null(Items.getEquipedPropsByIndex(0));
		// Taking a prop off a quick slot leaves both props in the list.
		Assert.Equal(2, props.all_options[1].Count);

		// After the second prop goes into slot 1, the first prop shown selected goes into slot 2.
		Device.Click(panel + "ListPanel/ScrollView/Grid/EquipItem1");
		Device.Click(panel + "EquipedGrid/EquipItem1");
		Device.Click(panel + "ListPanel/EquipBtn");
		Assert.Equal(Items.getItem(10310201), Items.getEquipedPropsByIndex(1));
		// Only the slot is chosen here. The prop that goes in is the one the panel shows selected,
		// and the test expects 10310101 rather than the 10310201 just equipped.
		Device.Click(panel + "EquipedGrid/EquipItem2");
		Device.Click(panel + "ListPanel/EquipBtn");
		Assert.Equal(Items.getItem(10310101), Items.getEquipedPropsByIndex(2));
	}

	[Fact]
	public void StatsShowTheHeroAndWornItems()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10110101);
		Items.useEquip(Items.getItem(10110101));
		Device.FromMenu("RoleButton");
		Assert.Equal("物攻", Device.Text(C + "RoleIntroPanel/InfoPanel/Attr5/Type"));
		// The Attr5 row is checked by its type label and its value against PhyAtk, and Attr1
		// against MaxHp.
		Assert.Equal(Player.PhyAtk.ToString(), Device.Text(C + "RoleIntroPanel/InfoPanel/Attr5/Value"));
		Assert.Equal(Player.MaxHp.ToString(), Device.Text(C + "RoleIntroPanel/InfoPanel/Attr1/Value"));
		// Grid entry EquipItem20 holds the weapon worn before the panel opened.
		Assert.Equal("青铜剑", Device.Text(C + "RoleIntroPanel/MainPanel/EquipedGrid/Grid/EquipItem20/NameLabel"));
		Device.Click(C + "RoleIntroPanel/RoleInfoPanel/CloseButton");
		Engine.Tick();
		// Closing the stats panel returns to the menu after a frame.
		Assert.True(Open("NavigatorPanel"));
	}

	[Fact]
	public void HelpFromTheMenuAndFromAPanelsHelpKey()
	{
		Device.NewPlayerInStage();
		Device.FromMenu("HelpButton");
		Assert.Equal(0, Time.timeScale);
		string help = "HelpPanel/MainPanel/";
		Assert.Equal("操作说明", Device.Text(C + help + "ItemList/ScrollView/Grid/HelpItem0/Panel/Name"));
		Assert.Equal("移动", Device.Text(C + help + "DescList/ScrollView/Grid/HelpDesc000/DescLabel"));
		// Picking topic 2 replaces the first description line.
		Device.Click(C + help + "ItemList/ScrollView/Grid/HelpItem2");
		Assert.Equal("穿戴", Device.Text(C + help + "DescList/ScrollView/Grid/HelpDesc000/DescLabel"));
		Device.Click(C + "HelpPanel/RoleInfoPanel/CloseButton");
		Engine.Tick();
		Assert.False(Open("HelpPanel"));
		// Help opened from the menu resumes the game when it closes.
		Assert.Equal(Game.timeScale, Time.timeScale);

		// The help key in the equipment panel shows its topic, and closing help goes back there.
		NavigatorPanel.openPanel();
		Engine.Tick();
		Device.Click(Menu + "/ButtonGrid/EquipButton");
		Engine.Tick();
		// JoystickButton3 in the equipment panel opens help on the same topic as entry 2, in place
		// of the equipment panel.
		Device.Press(KeyCode.JoystickButton3, 1);
		Engine.Tick();
		Assert.False(Open("EquipPanel"));
		Assert.Equal("穿戴", Device.Text(C + help + "DescList/ScrollView/Grid/HelpDesc000/DescLabel"));
		Assert.Equal(0, Time.timeScale);
		Device.Click(C + "HelpPanel/RoleInfoPanel/CloseButton");
		Engine.Tick();
		Assert.True(Open("EquipPanel"));
		// Time stays paused because the equipment panel comes back open.
		Assert.Equal(0, Time.timeScale);

		// Help opened later from the menu reopens no earlier panel when it closes.
		Device.Click(C + "EquipPanel/RoleInfoPanel/CloseButton");
		Engine.Tick();
		NavigatorPanel.openPanel();
		Engine.Tick();
		Device.Click(Menu + "/ButtonGrid/HelpButton");
		Engine.Tick();
		Device.Click(C + "HelpPanel/RoleInfoPanel/CloseButton");
		Engine.Tick();
		// The panel to return to is no longer remembered after the earlier round trip, so closing
		// this help leaves the equipment panel shut.
		Assert.False(Open("EquipPanel"));
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundShowPadHelpAndQuit()
	{
		string run = Device.NewPlayerInStage();
		Device.FromMenu("SetButton");
		string set = C + "SystemSettingPanel/Panel/";
		GameData data = GameDataManager.getInstance().gameData;
		Device.Click(set + "MusicBtn");
		Device.Click(set + "SoundEffectBtn");
		// One click on each button turns it off. The save file is read right after with no close
		// step, so each toggle writes it at once.
		Assert.Equal(0, data.music);
		Assert.Equal(0, data.soundEffect);
		Assert.Null(GameObject.Find(set + "MusicBtn/Select"));
		string save = File.ReadAllText(Path.Combine(run, "persistent", "gamedb.dat"));
		Assert.Contains("<music>0</music>", save);
		Assert.Contains("<soundEffect>0</soundEffect>", save);
		Device.Click(set + "MusicBtn");
		Assert.Equal(1, data.music);
		// A second click turns music back on and shows its Select child again.
		Assert.NotNull(GameObject.Find(set + "MusicBtn/Select"));

		// Pad help replaces the buttons until a pad key closes the panel.
		Device.Click(set + "PadTipsBtn");
		Assert.NotNull(GameObject.Find(C + "SystemSettingPanel/NibiruGuide"));
		Device.Press(KeyCode.JoystickButton0, 1);
		// A pad key closes the whole settings panel at once. The menu returns only after the next
		// frame.
		Assert.False(Open("SystemSettingPanel"));
		Engine.Tick();
		Assert.True(Open("NavigatorPanel"));

		// Quit asks first: cancel resumes the game, confirm quits.
		Device.Click(Menu + "/ButtonGrid/SetButton");
		Engine.Tick();
		Device.Click(set + "QuitGameBtn");
		Engine.Tick();
		Device.Click(C + "QuitGamePanel/Panel/CancelBtn");
		Engine.Tick();
		Assert.False(Open("QuitGamePanel"));
		Assert.Equal(Game.timeScale, Time.timeScale);
		Assert.False(Engine.QuitRequested);
		// The confirm path opens the quit dialog directly instead of going back through the menu
		// and settings.
		UIManager.getInstance().activePanel("QuitGamePanel");
		Engine.Tick();
		Device.Click(C + "QuitGamePanel/Panel/ConfirmBtn");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ConfirmDialogAndTheBackKeysQuitQuestion()
	{
		Device.NewPlayerInStage();
		string answer = null;
		MessagePanel.title = "Sure?";
		MessagePanel.delegateConfirmButtonClick = () => answer = "yes";
		MessagePanel.delegateCancelButtonClick = () => answer = "no";
		// The title and both handlers are static fields, set before openPanel so the dialog picks
		// them up.
		MessagePanel.openPanel();
		Engine.Tick();
		Assert.Equal("Sure?", Device.Text(C + "MessagePanel/TitleLabel"));
		// An open dialog pauses the game, and No resumes it after running its handler.
		Assert.Equal(0, Time.timeScale);
		Device.Click(C + "MessagePanel/BtnPanel/NoButton");
		Assert.Equal("no", answer);
		Assert.False(Open("MessagePanel"));
		Assert.Equal(Game.timeScale, Time.timeScale);
		MessagePanel.openPanel();
		Engine.Tick();
		Device.Click(C + "MessagePanel/BtnPanel/YesButton");
		Assert.Equal("yes", answer);
		// reset is called before the back key opens its own dialog, since the title and handlers
		// above are static.
		MessagePanel.reset();

		// The back key asks before quitting; no keeps the game running.
		Engine.SetKey(KeyCode.Escape, true);
		// Escape is held for a single frame and then released. Run(2) gives the question time to
		// appear.
		Engine.Tick();
		Engine.SetKey(KeyCode.Escape, false);
		Engine.Run(2);
		Assert.Equal("是否确定退出游戏?", Device.Text(C + "MessagePanel/TitleLabel"));
		Device.Click(C + "MessagePanel/BtnPanel/NoButton");
		// Answering No to the back key's question does not request a quit. A second Escape and Yes
		// does.
		Assert.False(Engine.QuitRequested);
		Engine.SetKey(KeyCode.Escape, true);
		Engine.Tick();
		Engine.SetKey(KeyCode.Escape, false);
		Engine.Run(2);
		Device.Click(C + "MessagePanel/BtnPanel/YesButton");
		Assert.True(Engine.QuitRequested);
	}
}
