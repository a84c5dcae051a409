/*
 * Runs the game's trade and reward panels end to end in a fresh stage. Each test starts a new
 * player with Device.NewPlayerInStage, then opens a panel through the menu or through the statics
 * a panel reads. It clicks scene paths under the UI root and checks both the labels shown and the
 * player, bag and task singletons behind them. The static properties re-read those singletons on
 * every access, so they follow whatever player the latest NewPlayerInStage made. Tests set player
 * fields, config entries and dates directly to reach states such as low gold, a spent limit or a
 * past day, then reopen or reclick the panel so it redraws from them.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 32-36: NPC shop, shop, quests, sign-in, week card.
public class TradeTests
{
	/// <summary>
	/// Every panel path is built on this root prefix and ends in a slash-joined object path that
	/// GameObject.Find resolves in the active scene.
	/// </summary>
	const string UI = "/UI Root/Container/";

	static PlayerInfo Player { get { return GamePlayerManager.getInstance().CurPlayer; } }

	static GameItemManager Bag { get { return GameItemManager.getInstance(); } }

	static GameTaskManager Tasks { get { return GameTaskManager.getInstance(); } }

	static bool Shown(string path)
	{
		// GameObject.Find returns only active objects, so false means the object is absent or
		// hidden, and the tests treat both alike.
		return GameObject.Find(path) != null;
	}

	// What the NPC ring's SellGood/BuyGood buttons do (NpcPanel.openSellAndGoodPanel).
	static void OpenNpcShop(SellAndBuyPanelType type, int groceries)
	{
		// Both statics are set before activation so they are in place when the panel opens; the
		// sell view is opened with 0 and the buy view with 1.
		SellAndBuyPanel.PanelType = type;
		SellAndBuyPanel.GroceriesID = groceries;
		UIManager.getInstance().activePanel("SellAndBuyPanel", true, true, false, false);
		// One engine tick runs after activation, since callers look up and click the panel's
		// children right away.
		Engine.Tick();
	}

	[Fact]
	public void SellToNpcAndBuyFromGrocery()
	{
		Device.NewPlayerInStage();
		string p = UI + "SellAndBuyPanel/MainPanel/";
		// Two of the item give the sell list a row to sell twice; each sale is priced 10, so gold
		// goes from 100000 to 100010 and then 100020.
		Bag.addItemInBag(10410101, 2);
		OpenNpcShop(SellAndBuyPanelType.SELLPANEL, 0);
		Device.Click(p + "GoodList/TabGrid/MaterialToggle");
		Assert.Equal("10", Device.Text(p + "ItemInfo/Price/Value"));
		// In the sell view the same BuyBtn sells the selected row.
		Device.Click(p + "BtnPanel/BuyBtn");
		Assert.Equal(100010, Player.mGold);
		Assert.Equal("X1", Device.Text(p + "GoodList/ScrollView/Grid/00sellBuyItem/Count"));
		Device.Click(p + "BtnPanel/BuyBtn");
		Assert.Equal(100020, Player.mGold);
		// After the second sale the stack is gone from the bag and its row leaves the list.
		Assert.Null(Bag.getItem(10410101));
		Assert.False(Shown(p + "GoodList/ScrollView/Grid/00sellBuyItem"));
		Device.Click(UI + "SellAndBuyPanel/RoleInfoPanel/CloseButton");
		Assert.False(Shown(UI + "SellAndBuyPanel"));

		OpenNpcShop(SellAndBuyPanelType.BUYPANEL, 1);
		Device.Click(p + "GoodList/TabGrid/PropsToggle");
		// The buy view for grocery 1 lists three rows under this tab; row 02 costs 150 and adds
		// one 10330201.
		Assert.Equal(3, GameObject.Find(p + "GoodList/ScrollView/Grid").transform.childCount);
		Device.Click(p + "GoodList/ScrollView/Grid/02sellBuyItem");
		Assert.Equal("150", Device.Text(p + "ItemInfo/Price/Value"));
		Device.Click(p + "BtnPanel/BuyBtn");
		Assert.Equal(100020 - 150, Player.mGold);
		Assert.Equal(1, Bag.getSameItemNum(10330201));

		// With 100 gold the 150 row can't be bought, so its price turns red and the button is
		// disabled; selecting row 00 enables the button again, so the check is made per selected
		// row.
		Player.mGold = 100;
		Device.Click(p + "GoodList/ScrollView/Grid/02sellBuyItem");
		Assert.Equal(Color.red, GameObject.Find(p + "ItemInfo/Price/Value").GetComponent<UILabel>().color);
		Assert.False(GameObject.Find(p + "BtnPanel/BuyBtn").GetComponent<UIButton>().isEnabled);
		Device.Click(p + "GoodList/ScrollView/Grid/00sellBuyItem");
		Assert.True(GameObject.Find(p + "BtnPanel/BuyBtn").GetComponent<UIButton>().isEnabled);

		// Buying with the last of the gold turns the price red and the button off at once.
		Player.mGold = 150;
		// Worked case: 150 gold minus the 150 price leaves 0, and the checks that follow run
		// without reselecting the row.
		Device.Click(p + "GoodList/ScrollView/Grid/02sellBuyItem");
		Device.Click(p + "BtnPanel/BuyBtn");
		Assert.Equal(0, Player.mGold);
		Assert.Equal(Color.red, GameObject.Find(p + "ItemInfo/Price/Value").GetComponent<UILabel>().color);
		Assert.False(GameObject.Find(p + "BtnPanel/BuyBtn").GetComponent<UIButton>().isEnabled);

		// Clicking the open tab again keeps the selected row, and selling counts it down.
		Device.Click(UI + "SellAndBuyPanel/RoleInfoPanel/CloseButton");
		// Restocks the stack the earlier sales emptied; the tab is clicked twice to show that
		// reselecting it keeps row 00 chosen, so the sale takes gold from 0 to 10.
		Bag.addItemInBag(10410101, 2);
		OpenNpcShop(SellAndBuyPanelType.SELLPANEL, 0);
		Device.Click(p + "GoodList/TabGrid/MaterialToggle");
		Device.Click(p + "GoodList/TabGrid/MaterialToggle");
		Device.Click(p + "BtnPanel/BuyBtn");
		Assert.Equal(10, Player.mGold);
		Assert.Equal("X1", Device.Text(p + "GoodList/ScrollView/Grid/00sellBuyItem/Count"));
	}

	[Fact]
	public void BuyInShopWithStonesAndRealMoney()
	{
		Device.NewPlayerInStage();
		string p = UI + "ShopPanel/MainPanel/";
		Device.FromMenu("ShopButton");
		Assert.True(Shown(p + "ItemList/ScrollView/Grid/Shop00401"));
		Assert.False(Shown(p + "ItemList/ScrollView/Grid/Shop00402"));   // Lv 5
		Device.Click(p + "ItemList/TabGrid/ItemToggle");
		Device.Click(p + "ItemList/ScrollView/Grid/Shop00202");
		// One click right takes the count from 1 to 2, so the price shows 10 at 5 each, and
		// confirming takes 100 stones down to 90.
		Device.Click(p + "ItemInfo/BuyCountPanel/RightBtn");
		Assert.Equal("10 神石", Device.Text(p + "ItemInfo/Price/Value"));
		Device.Click(p + "BuyBtn");
		Assert.Equal("是否购买体力药水,需要花费10神石", Device.Text(UI + "MessagePanel/TitleLabel"));
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Assert.Equal(90, Player.mPriceRmb);
		Assert.Equal(2, Bag.getSameItemNum(10330201));
		Assert.Equal("90", Device.Text(p + "ItemList/Gold/Value"));
		// Two of the limit of five are now bought.
		Assert.Equal("2/5", Device.Text(p + "ItemInfo/Limit/Value"));
		// Nine clicks right stop at 3, the five allowed minus the two bought; three at 5 each take
		// 90 to 75 and use up the limit, so the row is hidden.
		for (int i = 0; i < 9; i++) Device.Click(p + "ItemInfo/BuyCountPanel/RightBtn");
		Assert.Equal("3", Device.Text(p + "ItemInfo/BuyCountPanel/Value"));      // 5 a day
		Device.Click(p + "BuyBtn");
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Assert.Equal(75, Player.mPriceRmb);
		Assert.False(Shown(p + "ItemList/ScrollView/Grid/Shop00202"));   // limit reached

		// Five stones can't cover this purchase; LeftBtn at 1 stays at 1, and a changeCount step
		// of 5000 is clamped to 999.
		Player.mPriceRmb = 5;
		Device.Click(p + "ItemList/ScrollView/Grid/Shop00201");
		Device.Click(p + "ItemInfo/BuyCountPanel/LeftBtn");
		Assert.Equal("1", Device.Text(p + "ItemInfo/BuyCountPanel/Value"));
		ShopPanel.instance.changeCount(5000);                           // the stick held right
		Assert.Equal("999", Device.Text(p + "ItemInfo/BuyCountPanel/Value"));
		// Confirming without enough stones shows a recharge message instead of buying, leaving
		// stones and bag unchanged; the next Yes click only dismisses it.
		Device.Click(p + "BuyBtn");
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Assert.Equal("神石不够,请充值", Device.Text(UI + "MessagePanel/TitleLabel"));
		Assert.Equal(5, Player.mPriceRmb);
		Assert.Equal(0, Bag.getSameItemNum(10330301));
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");

		Device.Click(p + "ItemList/TabGrid/StoneToggle");
		Device.Click(p + "ItemList/ScrollView/Grid/Shop00101");
		// This offer is priced in real money, and here confirming shows a failure message and adds
		// nothing to the bag.
		Assert.Equal("30 人民币", Device.Text(p + "ItemInfo/Price/Value"));
		Device.Click(p + "BuyBtn");
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Assert.Equal("购买周卡失败", Device.Text(UI + "MessagePanel/TitleLabel"));
		Assert.Equal(0, Bag.getSameItemNum(10640101));

		// Priced both ways, the offer names the real money that confirming asks for.
		ShopConfig.getInstance().getShopConfigById(101).PriceRmb = 5;
		ShopConfig.getInstance().getShopConfigById(101).PriceRmbSpecified = true;
		// Dismisses the failure message before buying again.
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Device.Click(p + "BuyBtn");
		Assert.Equal("是否购买周卡,需要花费30人民币", Device.Text(UI + "MessagePanel/TitleLabel"));
	}

	[Fact]
	public void PaidFirstChargeIsGivenOnce()
	{
		Device.NewPlayerInStage();
		string p = UI + "ShopPanel/MainPanel/";
		Device.FromMenu("ShopButton");
		Device.Click(p + "ItemList/TabGrid/StoneToggle");
		Device.Click(p + "ItemList/ScrollView/Grid/Shop00108");
		// RightBtn leaves the count at 1, so this offer is bought one at a time.
		Device.Click(p + "ItemInfo/BuyCountPanel/RightBtn");
		Assert.Equal("1", Device.Text(p + "ItemInfo/BuyCountPanel/Value"));
		// With TestPays set, confirming delivers the item, sets firstChargeCount to 1, removes the
		// row and leaves no message open.
		PaySDK.TestPays = true;
		Device.Click(p + "BuyBtn");
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Assert.Equal(1, Bag.getSameItemNum(10610201));
		Assert.Equal(1, Tasks.firstChargeCount);
		Assert.False(Shown(p + "ItemList/ScrollView/Grid/Shop00108"));
		Assert.False(Shown(UI + "MessagePanel"));
	}

	[Fact]
	public void QuestProgressAndReward()
	{
		Device.NewPlayerInStage();
		string p = UI + "TaskPanel/MainPanel/";
		Tasks.talkTo(403);                        // TalkPanel with the elder
		Device.FromMenu("TaskButton");
		Assert.True(Shown(p + "TaskList/ScrollView/Grid/0TaskItem1001"));
		// Talking to 403 completes task 1001, so its reward is claimable at once: gold rises by
		// 500 from 100000 and the player gets 50 exp and one 10330201.
		Assert.True(GameObject.Find(p + "RewardBtn").GetComponent<UIButton>().isEnabled);
		Device.Click(p + "RewardBtn");
		Assert.Equal(100500, Player.mGold);
		Assert.Equal(50, Player.CurExp);
		Assert.Equal(1, Bag.getSameItemNum(10330201));
		Assert.True(Shown(p + "TaskList/ScrollView/Grid/1TaskItem1002"));   // follow-up
		Assert.False(GameObject.Find(p + "RewardBtn").GetComponent<UIButton>().isEnabled);
		// Committing 1001 a second time leaves gold at 100500, so the reward is paid once.
		Tasks.commitStoryTask(1001);
		Assert.Equal(100500, Player.mGold);

		Device.Click(p + "TabGrid/GrowUpToggle");
		for (int i = 0; i < 10; i++) Tasks.taskKillMonster(201);
		// Clicking the tab again after the kills redraws the list so 2002 shows 10/10.
		Device.Click(p + "TabGrid/GrowUpToggle");
		Device.Click(p + "TaskList/ScrollView/Grid/0TaskItem2002");
		Assert.Equal("杀死[ff0000ff]小蚁魔[-]10/10只", Device.Text(p + "Desc/TargetValue"));
		Device.Click(p + "RewardBtn");
		// Task 2002 pays 600 on top of 100500.
		Assert.Equal(101100, Player.mGold);
		Assert.False(Shown(p + "TaskList/ScrollView/Grid/0TaskItem2002"));
	}

	[Fact]
	public void QuestKindsFollowUpsAndNewDay()
	{
		Device.NewPlayerInStage();
		// Each call feeds one quest kind: a used function, used goods, a kill and a level-up,
		// which finish 2001, 2003, 2004 and 2006.
		Bag.addItemInBag(10450101, 3);
		Tasks.taskUseFunction("Strengthen");
		Tasks.taskUseGoods(10310101);
		Tasks.taskKillMonster(201);
		Player.Lv = 3;
		Tasks.growUpTaskLevelUp();
		foreach (int id in new[] { 2001, 2003, 2004, 2006 })
			Assert.True(Array.Find(Tasks.getCurrentGrowUpTask(), t => t.id == id).finished, "growth " + id);
		// Committing 2004 takes stones from 100 to 105 and brings its follow-up 2005 into the
		// list.
		Tasks.commitGrowUpTask(2004);
		Assert.Equal(105, Player.mPriceRmb);
		Assert.Contains(Tasks.getCurrentGrowUpTask(), t => t.id == 2005);

		// With the kill above, five in all finish daily 3001.
		for (int i = 0; i < 4; i++) Tasks.taskKillMonster(201);
		TaskInfo hunt = Array.Find(Tasks.getCurrentDailyTask(), t => t.id == 3001);
		Assert.True(hunt.finished);
		Tasks.commitDailyTask(3001);
		Assert.DoesNotContain(Tasks.getCurrentDailyTask(), t => t.id == 3001);
		// A save on the same day keeps the committed daily out of the list.
		GameDataManager.getInstance().Save();
		Assert.DoesNotContain(Tasks.getCurrentDailyTask(), t => t.id == 3001);
		// Backdating saveTime a day makes the next Save treat it as a new day, so 3001 comes back
		// with progress 0.
		GameDataManager.getInstance().gameData.saveTime = DateTime.Now.AddDays(-1);
		GameDataManager.getInstance().Save();
		Assert.Equal(0, Array.Find(Tasks.getCurrentDailyTask(), t => t.id == 3001).progress);
	}

	[Fact]
	public void SignInOncePerDay()
	{
		Device.NewPlayerInStage();
		string p = UI + "WeekPanel/Panel/PanelTabs/SignInPanel/";
		Device.FromMenu("8_PackageCenterButton");
		// The red point marks a sign-in reward that is due.
		Assert.True(Shown(UI + "WeekPanel/Panel/BtnTabs/SignInBtn/RedPoint"));
		// Claiming day 1 gives one 10330201, sets signList[0] and hides both the button and the
		// red point.
		Device.Click(p + "ReceiveBtn");
		Assert.Equal(1, Bag.getSameItemNum(10330201));
		Assert.True(Player.signList[0]);
		Assert.Equal("这周已累计登录天数：1天", Device.Text(p + "Tips"));
		Assert.False(Shown(p + "ReceiveBtn"));
		Assert.False(Shown(UI + "WeekPanel/Panel/BtnTabs/SignInBtn/RedPoint"));
		// Row 02 shows one more day to wait and offers no button.
		Device.Click(p + "Scroll View/Grid/02SignInItem");
		Assert.Equal("还差1天可以领取", Device.Text(p + "ReceiveOffDay"));
		Assert.False(Shown(p + "ReceiveBtn"));

		// Reopening shows the same count and claimed state and no second item, so the claim holds
		// across openings.
		Device.Click(UI + "WeekPanel/RoleInfoPanel/CloseButton");
		Assert.False(Shown(UI + "WeekPanel"));
		Device.FromMenu("8_PackageCenterButton");
		Assert.Equal("这周已累计登录天数：1天", Device.Text(p + "Tips"));
		Assert.Equal("已领取", Device.Text(p + "ReceiveOffDay"));
		Assert.Equal(1, Bag.getSameItemNum(10330201));

		// The next day the next reward is due, except on a Monday: the panel (reading today's weekday) starts a new week then.
		// As a player would, choose the due day before claiming it.
		Device.Click(UI + "WeekPanel/RoleInfoPanel/CloseButton");
		Player.SignInDayTime = DateTime.Now.AddDays(-1).ToLongDateString();
		// days is both the row to select and the expected total: 1 when today is Monday, otherwise
		// 2.
		int days = DateTime.Now.DayOfWeek == DayOfWeek.Monday ? 1 : 2;
		Device.FromMenu("8_PackageCenterButton");
		Device.Click(p + "Scroll View/Grid/0" + days + "SignInItem");
		Device.Click(p + "ReceiveBtn");
		Assert.Equal("这周已累计登录天数：" + days + "天", Device.Text(p + "Tips"));
	}

	[Fact]
	public void WeekCardStonesOncePerDayAndTheLastDayPaysItsOwn()
	{
		Device.NewPlayerInStage();
		string p = UI + "WeekPanel/Panel/PanelTabs/WeekCardPanel/";
		WeekCard card = Player.wekCrd;            // as the bag activates a week card
		// A card effective from now for 7 days shows a due claim of 20 stones with 7 days left.
		card.effectDate = DateTime.Now;
		card.effectDay = 7;
		Device.FromMenu("8_PackageCenterButton");
		Assert.True(Shown(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn/RedPoint"));
		Device.Click(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn");
		Assert.Equal("20", Device.Text(p + "GodStone/Value"));
		Assert.Equal("剩余可领取神石天数: 7", Device.Text(p + "GetGodStoneOffDay/Tips"));
		// Claiming adds 20 to 100 stones, counts the days down to 6 and disables the button.
		Device.Click(p + "GodStone/ReceiveBtn");
		Assert.Equal(120, Player.mPriceRmb);
		Assert.Equal("剩余可领取神石天数: 6", Device.Text(p + "GetGodStoneOffDay/Tips"));
		Assert.False(GameObject.Find(p + "GodStone/ReceiveBtn").GetComponent<UIButton>().isEnabled);
		Assert.False(Shown(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn/RedPoint"));
		Device.Click(UI + "WeekPanel/RoleInfoPanel/CloseButton");

		// Six days on, with yesterday's stones claimed, the last day pays its own.
		card.effectDate = DateTime.Now.AddDays(-6).AddMinutes(-1);
		// Effective just over six days ago makes today the seventh day, which shows 30 instead of
		// 20, so 120 + 30 = 150.
		card.receiveDate = DateTime.Now.AddDays(-1).AddMinutes(-1);
		Device.FromMenu("8_PackageCenterButton");
		Assert.True(Shown(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn/RedPoint"));
		Device.Click(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn");
		Assert.Equal("30", Device.Text(p + "GodStone/Value"));
		Device.Click(p + "GodStone/ReceiveBtn");
		Assert.Equal(150, Player.mPriceRmb);
		Assert.False(Shown(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn/RedPoint"));

		// Claimed late yesterday, less than a day ago: today's stones are due all the same.
		Device.Click(UI + "WeekPanel/RoleInfoPanel/CloseButton");
		card.effectDate = DateTime.Now.AddDays(-3);
		// A receiveDate one tick before today's midnight is under a day ago but on an earlier
		// date, so the claim is due by calendar date: 150 + 20 = 170.
		card.receiveDate = DateTime.Today.AddTicks(-1);
		Device.FromMenu("8_PackageCenterButton");
		Assert.True(Shown(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn/RedPoint"));
		Device.Click(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn");
		Device.Click(p + "GodStone/ReceiveBtn");
		Assert.Equal(170, Player.mPriceRmb);
		Assert.False(Shown(UI + "WeekPanel/Panel/BtnTabs/WeekCardBtn/RedPoint"));

		// The card's BuyBtn closes WeekPanel and opens ShopPanel.
		Device.Click(p + "GetGodStoneOffDay/BuyBtn");
		Assert.True(Shown(UI + "ShopPanel"));
		Assert.False(Shown(UI + "WeekPanel"));
	}
}
