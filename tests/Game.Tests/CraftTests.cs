/*
 * Exercises the crafting panels end to end through the UI. Each test starts a fresh player with
 * Device.NewPlayerInStage and fills the bag through GameItemManager. It then opens a panel either
 * from the menu (Device.FromMenu) or by talking to an NPC (FromNpc). It clicks buttons by scene
 * path and checks labels, bag counts, gold (mGold), 神石 (mPriceRmb) and item stats. Some tests also
 * change config ratios in place and then reopen or reselect to check the recomputed costs.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 26-31: strengthen, forge, brew, merge, break down and raise quality, opened from the main menu or the NPC ring.
public class CraftTests
{
	/// <summary>
	/// Common prefix of every panel path; each path below is appended to it and looked up with
	/// GameObject.Find.
	/// </summary>
	const string C = "/UI Root/Container/";
	/// <summary>
	/// Item ids shared by the tests: Sword is the piece that is strengthened, raised and forged,
	/// and the others are the materials that the jobs consume or produce.
	/// </summary>
	const int Sword = 10110101, UpStone1 = 10450101, UpStone2 = 10450201, IronOre = 10410101, Herb = 10410201, QualityStone = 10460101;

	/// <summary>
	/// Fetched through the singleton on every use rather than held in a field, so each read goes to
	/// the manager current at that moment.
	/// </summary>
	static GameItemManager Items { get { return GameItemManager.getInstance(); } }
	static PlayerInfo Player { get { return GamePlayerManager.getInstance().CurPlayer; } }

	/// <summary>
	/// GameObject.Find gives null for a path that is not in the scene, so an absent button makes
	/// this throw rather than return false.
	/// </summary>
	static bool On(string path) { return GameObject.Find(path).GetComponent<UIButton>().isEnabled; }

	// Leaves the tutorial for the village (scene 1001), stands beside that NPC, talks (attack key), then the ring's button.
	static void FromNpc(int npcId, string button)
	{
		GuidePanel.instance.clickNoBtn();
		NpcController npc = null;
		// Polls until the scene change has finished (ChangeSceneAction.instance is gone) and the
		// NPC can be found; the assignment inside the lambda hands the NPC out, and the message
		// names the id if it never appears.
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null && (npc = Device.Npc(npcId)) != null), "no NPC " + npcId);
		// Places the hero one unit along x from the NPC, then runs one Engine.Tick before the
		// attack key is pressed.
		Game.hero.transform.position = npc.transform.position + new Vector3(1, 0, 0);
		Engine.Tick();
		Device.Press(KeyCode.JoystickButton0, 1);
		// The ring's buttons appear only after the talk, so this waits for the named one before
		// clicking it and then runs Engine.Run(60) before returning.
		Assert.True(Device.Until(() => GameObject.Find(C + "NpcPanel/Panel/Btns/" + button) != null), "no ring button " + button);
		Device.Click(C + "NpcPanel/Panel/Btns/" + button);
		Engine.Run(60);
	}

	[Fact]
	public void StrengthenFromMenuUpToTheTopLevel()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(Sword);
		Items.addItemInBag(UpStone1, 9);
		// The only equipment in the bag, so index 0 is this sword; equipping it puts its bonus
		// into the player attack checked later.
		ItemInfo sword = Items.getItemListByType(BackpackType.Equip)[0];
		Items.useEquip(sword);
		// Player attack with the +0 sword on, the base for the atk + 6 check below.
		int atk = Player.PhyAtk;
		Device.FromMenu("StrengthenButton");
		string p = C + "StrengthenPanel/MainPanel/";
		// +0 -> +1: one stone, 200 x 100% gold, no 神石.
		Assert.Equal("9/1", Device.Text(p + "ListPanel/ScrollView/Grid/EquipItem1/CountLabel"));
		Assert.Equal("200", Device.Text(p + "ListPanel/LingShi/Value"));
		Assert.Equal("0", Device.Text(p + "ListPanel/ShenShi/Value"));
		Device.Click(p + "StrengthenBtn");
		// One click takes 200 of the starting 100000 gold and one stone of nine, and lifts the
		// sword's attack to 21.
		Assert.Equal(1, sword.Strengthen);
		Assert.Equal(21, sword.itemAttr.PhyAtk);
		Assert.Equal(99800, Player.mGold);
		Assert.Equal(8, Items.getSameItemNum(UpStone1));
		Assert.Equal("+1", Device.Text(p + "StrengthenList/ScrollView/Grid/EquipItem0/CountLabel"));
		// +2 (200, 1 stone), +3 (400, 2), +4 (400, 5 神石, 2), +5 (600, 5 神石, 3).
		for (int i = 0; i < 4; i++) Device.Click(p + "StrengthenBtn");
		Assert.Equal(5, sword.Strengthen);
		Assert.Equal(26, sword.itemAttr.PhyAtk);
		Assert.Equal(atk + 6, Player.PhyAtk);
		// Gold 100000 − (200 + 200 + 400 + 400 + 600) = 98200; the two 5-神石 steps leave mPriceRmb
		// at 90; stones 1 + 1 + 2 + 2 + 3 = 9, all used.
		Assert.Equal(98200, Player.mGold);
		Assert.Equal(90, Player.mPriceRmb);
		Assert.Equal(0, Items.getSameItemNum(UpStone1));
		// At the top level nothing more is offered.
		Assert.False(On(p + "StrengthenBtn"));
		Assert.Equal(0, GameObject.Find(p + "ListPanel/ScrollView/Grid").transform.childCount);
		Assert.Equal("", Device.Text(p + "ListPanel/LingShi/Value"));
		// +3, the top of its level range, keeps its own bonus (115%).
		ItemInfo other = Items.createNewItem(Sword);
		other.Strengthen = 3;
		Assert.Equal(23, other.itemAttr.PhyAtk);
	}

	[Fact]
	public void StrengthenStaysOffShortOfStonesGoldOr神石()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(Sword);
		string p = C + "StrengthenPanel/MainPanel/";
		// Opened through the blacksmith NPC this time; with the sword and no stones the count
		// reads 0/1 and the button stays off.
		FromNpc(401, "StrengthenButton");
		Assert.False(On(p + "StrengthenBtn"));
		Assert.Equal("0/1", Device.Text(p + "ListPanel/ScrollView/Grid/EquipItem1/CountLabel"));
		Device.Click(C + "StrengthenPanel/RoleInfoPanel/CloseButton");

		Items.addItemInBag(UpStone1, 2);
		// Stones are now enough, but gold is one under the 200 the first step costs.
		Player.mGold = 199;
		Device.FromMenu("StrengthenButton");
		Assert.False(On(p + "StrengthenBtn"));
		Device.Click(C + "StrengthenPanel/RoleInfoPanel/CloseButton");

		// +3 -> +4 costs 5 神石.
		Items.getItemListByType(BackpackType.Equip)[0].Strengthen = 3;
		Player.mGold = 400;
		// One 神石 under the five needed keeps the button off; at 5 it turns on after the panel is
		// reopened.
		Player.mPriceRmb = 4;
		Device.FromMenu("StrengthenButton");
		Assert.Equal("5", Device.Text(p + "ListPanel/ShenShi/Value"));
		Assert.False(On(p + "StrengthenBtn"));
		Player.mPriceRmb = 5;
		Device.Click(C + "StrengthenPanel/RoleInfoPanel/CloseButton");
		Device.FromMenu("StrengthenButton");
		Assert.True(On(p + "StrengthenBtn"));

		// Ratios of 150%: 200 x 1.5 gold and 5 x 1.5 神石.
		Schemas.GoodsStrengthenConfigLvRangeStrengthen next = EquipConfigData.getInstance().getStrengthenConfigByNextLv(3);
		next.GoldRatio = 150;
		next.RmbRatio = 150;
		Device.Click(C + "StrengthenPanel/RoleInfoPanel/CloseButton");
		Device.FromMenu("StrengthenButton");
		Assert.Equal("300", Device.Text(p + "ListPanel/LingShi/Value"));
		// 5 x 1.5 = 7.5 shows as 7, so the fraction is dropped.
		Assert.Equal("7", Device.Text(p + "ListPanel/ShenShi/Value"));
	}

	[Fact]
	public void ForgeFromMenuMakesTheRecipeProduct()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10510201); // 青铜剑图谱: 2 铁矿石 -> 青铜剑
		Items.addItemInBag(IronOre, 3);
		Device.FromMenu("ForgeButton");
		string p = C + "ForgePanel/MainPanel/";
		// The recipe's product and its single material row: 3 in the bag against 2 needed, with a
		// fee of 20.
		Assert.Equal("青铜剑", Device.Text(p + "InfoPanel/NameLabel"));
		Assert.Equal("铁矿石", Device.Text(p + "ListPanel/ScrollView/Grid/EquipItem0/NameLabel"));
		Assert.Equal("3/2", Device.Text(p + "ListPanel/ScrollView/Grid/EquipItem0/CountLabel"));
		Assert.Equal("20", Device.Text(p + "ListPanel/LingShi/Value"));
		Device.Click(p + "ForgeBtn");
		// The recipe is used up along with two of the three ore.
		Assert.Equal(0, Items.getSameItemNum(10510201));
		Assert.Equal(1, Items.getSameItemNum(IronOre));
		Assert.Equal(1, Items.getSameItemNum(Sword));
		// The role panel's LingShi label shows gold: 100000 − 20.
		Assert.Equal("99980", Device.Text(C + "ForgePanel/RoleInfoPanel/Panel/LingShiLabel"));
		// Nothing left to forge.
		Assert.False(On(p + "ForgeBtn"));
	}

	[Fact]
	public void ForgeStaysOffShortOfMaterialOr神石()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10510101); // 精钢剑图谱: 4 铁矿石, price 80
		Items.addItemInBag(IronOre, 3);
		string p = C + "ForgePanel/MainPanel/";
		FromNpc(401, "ForgeButton");
		// Three ore against the four needed keeps the button off.
		Assert.False(On(p + "ForgeBtn"));
		Device.Click(C + "ForgePanel/RoleInfoPanel/CloseButton");
		// The fourth ore meets the count; 神石 is then set to 79 and the button is expected on.
		Items.addItemInBag(IronOre);
		Player.mPriceRmb = 79;
		Device.FromMenu("ForgeButton");
		Assert.True(On(p + "ForgeBtn"));
	}

	[Fact]
	public void BrewFromTheGrocer()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10530101); // 回春丹方: 2 灵草 -> 2 回春丹
		Items.addItemInBag(Herb, 2);
		FromNpc(402, "propsForgeButton");
		string p = C + "DrugMakePanel/MainPanel/";
		Assert.Equal("回春丹", Device.Text(p + "InfoPanel/NameLabel"));
		Assert.Equal("2/2", Device.Text(p + "ListPanel/ScrollView/Grid/EquipItem0/CountLabel"));
		Device.Click(p + "DrugMakeBtn");
		Assert.Equal(0, Items.getSameItemNum(10530101));
		Assert.Equal(0, Items.getSameItemNum(Herb));
		// Two herbs in, two of item 10310101 out, the recipe gone, and 20 taken from 100000 gold.
		Assert.Equal(2, Items.getSameItemNum(10310101));
		Assert.Equal("99980", Device.Text(C + "DrugMakePanel/RoleInfoPanel/Panel/LingShiLabel"));
	}

	[Fact]
	public void MergeUpgradeStonesAtTheBlacksmith()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(UpStone1, 4);
		FromNpc(401, "HechengButton");
		string p = C + "CompositePanel/MainPanel/";
		Assert.Equal("二级强化石", Device.Text(p + "InfoPanel/NameLabel"));
		// Three first-level stones make one second-level stone for a fee of 100.
		Assert.Equal("一级强化石   X3", Device.Text(p + "InfoPanel/ItemLabel1"));
		Assert.Equal("灵石 100", Device.Text(p + "InfoPanel/LingShi"));
		Device.Click(p + "CompositeBtn");
		// 4 − 3 leaves one stone; 100000 − 100 = 99900.
		Assert.Equal(1, Items.getSameItemNum(UpStone1));
		Assert.Equal(1, Items.getSameItemNum(UpStone2));
		Assert.Equal(99900, Player.mGold);
		// One stone left: not enough for another.
		Assert.False(On(p + "CompositeBtn"));
	}

	[Fact]
	public void BreakDownAtTheElder()
	{
		Device.NewPlayerInStage();
		Items.addItemInBag(10110201); // 精钢剑, made from 4 铁矿石 at 80
		// 15 gold is one under the fee of 16 shown below.
		Player.mGold = 15;
		FromNpc(403, "SplitgoodsButton");
		string p = C + "ExplodePanel/MainPanel/";
		Assert.Equal("精钢剑", Device.Text(p + "InfoPanel/NameLabel"));
		// The yield is shown as a range, and a break-down returns a count within it.
		Assert.Equal("2~3", Device.Text(p + "ListPanel/ScrollView/Grid/EquipItem0/CountLabel"));
		Assert.Equal("16", Device.Text(p + "ListPanel/LingShi/Value"));
		// Short of the fee: off.
		Assert.False(On(p + "ExplodeBtn"));
		Player.mGold = 100;
		Device.Click(p + "TabGrid/EquipToggle");
		Device.Click(p + "ExplodeBtn");
		Assert.Equal(0, Items.getSameItemNum(10110201));
		Assert.InRange(Items.getSameItemNum(IronOre), 2, 3);
		// 100 − 16 = 84.
		Assert.Equal(84, Player.mGold);
		// Over five more the shown top of 3 comes up as well.
		int ore = Items.getSameItemNum(IronOre);
		// Five more at 16 each take gold from 84 down to 4, never short before a click; five
		// yields of 2 to 3 give 10 to 15, so a lower bound of 11 needs at least one yield of 3.
		for (int i = 0; i < 5; i++)
		{
			Items.addItemInBag(10110201);
			Device.Click(p + "TabGrid/EquipToggle");
			Device.Click(p + "ExplodeBtn");
		}
		Assert.InRange(Items.getSameItemNum(IronOre) - ore, 11, 15);
	}

	[Fact]
	public void RaiseQualityAtTheElderToTheTopCountingForItsQuest()
	{
		Device.NewPlayerInStage();
		// Array.Find gives null if task 2007 is not current, and quest.progress below would then
		// throw.
		TaskInfo quest = Array.Find(GameTaskManager.getInstance().getCurrentGrowUpTask(), t => t.id == 2007);   // UseFunction UpQuality
		Items.addItemInBag(Sword);
		// Two swords: the first is equipped and raised, and the second stays at quality 1 for the
		// checks at the end.
		Items.addItemInBag(Sword);
		Items.addItemInBag(QualityStone, 6);
		ItemInfo sword = Items.getItemListByType(BackpackType.Equip)[0];
		Items.useEquip(sword);
		int atk = Player.PhyAtk;
		FromNpc(403, "GoodsRefineButton");
		string p = C + "UpQualityPanel/";
		// Quality 2: 1 洗练石, 200 x 100%.
		Assert.Equal("6/1", Device.Text(p + "MainPanel/ListPanel/ScrollView/Grid/EquipItem1/CountLabel"));
		Assert.Equal("200", Device.Text(p + "MainPanel/ListPanel/LingShi/Value"));
		Device.Click(p + "UpQualityBtn");
		Assert.Equal(QualityType.Two, sword.Quality);
		Assert.Equal(22, sword.itemAttr.PhyAtk);
		Assert.Equal(99800, Player.mGold);
		Assert.Equal(5, Items.getSameItemNum(QualityStone));
		// One quality raise counts one towards that task.
		Assert.Equal(1, quest.progress);
		// Quality 3 (400, 2 stones), 4 (600, 3 stones), then it stops.
		Device.Click(p + "UpQualityBtn");
		Device.Click(p + "UpQualityBtn");
		Assert.Equal(QualityType.Four, sword.Quality);
		Assert.Equal(27, sword.itemAttr.PhyAtk);
		// The sword's attack goes from 20 to 27, so the player's attack rises by 7.
		Assert.Equal(atk + 7, Player.PhyAtk);
		// Gold 100000 − (200 + 400 + 600) = 98800; stones 1 + 2 + 3 = 6, all of them.
		Assert.Equal(98800, Player.mGold);
		Assert.Equal(0, Items.getSameItemNum(QualityStone));
		Assert.False(On(p + "UpQualityBtn"));
		// At the top quality a tip label is shown and the cost is blank.
		Assert.NotNull(GameObject.Find(p + "MainPanel/TipsLabel"));
		Assert.Equal("", Device.Text(p + "MainPanel/ListPanel/LingShi/Value"));
		// The other sword, at quality 1, drops the full mark.
		Device.Click(p + "MainPanel/UpQualityList/ScrollView/Grid/EquipItem1");
		Assert.Null(GameObject.Find(p + "MainPanel/TipsLabel"));
		// A ratio of 150%: 200 x 1.5.
		EquipConfigData.getInstance().getGoodsRefine(QualityType.Two).GoldRatio = 150;
		// The sword is selected again after the edit, and the cost shown follows the changed
		// entry.
		Device.Click(p + "MainPanel/UpQualityList/ScrollView/Grid/EquipItem1");
		Assert.Equal("300", Device.Text(p + "MainPanel/ListPanel/LingShi/Value"));
	}
}
