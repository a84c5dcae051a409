using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 12, 13, 14 and 16: monster waves and AI; hit reactions, death and drops; the hero's death; the HUD.
public class MonsterTests
{
	const KeyCode Atk = KeyCode.JoystickButton0;
	const string Dead = "/UI Root/Container/RoleDeadPanel/Panel/List/";

	static BaseController Hero { get { return Game.heroController; } }

	static PlayerInfo Player { get { return GamePlayerManager.getInstance().CurPlayer; } }

	static List<BaseController> Monsters { get { return SceneCore.instance.monsters; } }

	// The monster's AI held, standing still, so that the hero's blows land as aimed.
	static void Hold(MonsterController m)
	{
		m.ai.stop();
		m.animator_fsm.board.add<float>("delay", 1000f);
		m.animator_fsm.board.add<onFinishCallback>("callback", delegate { });
		m.animator_fsm.change("ready");
	}

	static bool Shows(BaseController c, string clip)
	{
		return c.animator.GetCurrentAnimatorStateInfo(0).IsName(c.animator.GetLayerName(0) + "." + clip);
	}

	// Hits until the hero's slash lands on m (the monster's HP falls).
	static void Slash(MonsterController m)
	{
		int hp = m.attr.CurHp;
		Assert.True(Device.Until(() => Hero.locked == 0 && Hero.animator_fsm.current_state_name == "ready", 90), "the hero is busy: " + Hero.animator_fsm.current_state_name);
		Device.Press(Atk);
		Assert.True(Device.Until(() => m == null || m.attr.CurHp < hp, 30), "the slash did not hit");
	}

	[Fact]
	public void WavesSpawnAndTheAiWalksAttacksAndFlees()
	{
		Device.ReturnToStage(1002);
		// Wave 1: two ants and a moth, at the scene's level (hero level 1 adds nothing), with the wave warning.
		Assert.True(Device.Until(() => Monsters.Count == 3, 120), "no wave 1");
		Assert.Equal(new[] { 201, 201, 204 }, Monsters.ConvertAll(m => ((MonsterInfo)m.attr).monsterId).ToArray());
		Assert.All(Monsters, m => Assert.Equal(SceneCore.instance.sceneLevel, ((MonsterInfo)m.attr).monsterLV));
		Assert.Equal(MonsterConfigData.getInstance().getMonsterBaseAttrByLv(SceneCore.instance.sceneLevel).Hp * 80 / 100, Monsters[2].attr.MaxHp);
		Assert.NotNull(HUDPanel.instance.transform.Find("Warnning"));

		// The AI walks them about and to the hero, and their bites hurt it.
		HashSet<string> seen = new HashSet<string>();
		int hp = Hero.attr.CurHp;
		Assert.True(Device.Until(() => { foreach (BaseController m in Monsters) if (m.animator_fsm != null) seen.Add(m.animator_fsm.current_state_name); return Hero.attr.CurHp < hp - 20; }, 900), "the monsters did not hurt the hero");
		Assert.Subset(seen, new HashSet<string> { "ready", "GoTo", "skill" });

		// Below 100 HP an ant goes over to its flight stage.
		BaseController ant = Monsters[0];
		ant.attr.CurHp = 50;
		Assert.True(Device.Until(() => ant.animator_fsm.current_state_name == "Escape", 300), "the weak ant did not flee");

		// Wave 2 (one level up) comes when wave 1 is dead; with no energy left the kills give nothing.
		Player.Energy = 0;
		int exp = Player.CurExp;
		foreach (BaseController m in Monsters.ToArray()) { m.attr.CurHp = 0; m.dead(); }
		Assert.True(Device.Until(() => SceneCore.instance.currentWaveId == 2 && Monsters.Count == 3, 400), "no wave 2");
		Assert.All(Monsters, m => Assert.Equal(SceneCore.instance.sceneLevel + 1, ((MonsterInfo)m.attr).monsterLV));
		Assert.Equal(exp, Player.CurExp);
		Assert.Null(SceneCore.land_root.GetComponentInChildren<DropItem>());

		// A bite cast by a monster facing left reaches a hero as high above it as one facing right.
		Engine.Tick();
		foreach (MonsterController m in Monsters.ToArray()) Hold(m);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 90));
		MonsterController biter = Device.Spawn(201, 1.5f);
		biter.ai.stop();
		Hero.cachedTransform.localPosition += new Vector3(0, 1.2f, 0);
		biter.animator_fsm.board.add<int>("skill", 20101);
		biter.animator_fsm.board.add<onFinishCallback>("callback", delegate { });
		biter.animator_fsm.change("skill");
		MonsterAnimatorFSMAttackState bite = biter.GetComponent<MonsterAnimatorFSMAttackState>();
		Assert.NotNull(bite.seq);
		Assert.True(biter.left);
		// Held just as the bite ends, it is not called back when the bite's finish was due.
		Assert.True(Device.Until(() => bite.seq == null, 120), "the bite goes on");
		Engine.Tick();
		int calls = 0;
		biter.animator_fsm.board.add<float>("delay", 1000f);
		biter.animator_fsm.board.add<onFinishCallback>("callback", delegate { calls++; });
		biter.animator_fsm.change("ready");
		Engine.Run(30);
		Assert.Equal(0, calls);

		// A flier casting that bite at a hero out of reach flies over and bites.
		MonsterController moth = Device.Spawn(204, 6f);
		moth.ai.stop();
		moth.animator_fsm.board.add<int>("skill", 20101);
		moth.animator_fsm.board.add<onFinishCallback>("callback", delegate { });
		moth.animator_fsm.change("skill");
		MonsterAnimatorFSMAttackState cast = moth.GetComponent<MonsterAnimatorFSMAttackState>();
		Assert.Null(cast.seq);
		Assert.True(Device.Until(() => cast.seq != null, 150), "the moth did not come to bite");

		// On a ledge, an ant fleeing the hero below runs along it.
		ChangeSceneAction act = new GameObject("ChangeSceneAction").AddComponent<ChangeSceneAction>();
		act.next_id = "2011";
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null && SceneCore.instance.scene.Id == 2011, 600), "no stage 2011");
		MonsterController runner = Device.Spawn(201, 1.5f);
		Hold(runner);
		runner.cachedTransform.localPosition = new Vector3(15, 3, 0);
		runner.updateLand();
		Hero.cachedTransform.localPosition = new Vector3(13, 0, 0);
		runner.animator_fsm.change("Escape");
		Engine.Run(20);
		Assert.Equal("Escape", runner.animator_fsm.current_state_name);
		Assert.True(runner.cachedTransform.localPosition.x > 15.3f, "the ant stays");
		Assert.Equal(3f, runner.cachedTransform.localPosition.y, 3);
		// Sent further along the ledge, it walks there.
		runner.animator_fsm.board.add<float>("x", 19f);
		runner.animator_fsm.board.add<float>("y", 3f);
		runner.animator_fsm.change("GoTo");
		Engine.Run(10);
		Assert.Equal("GoTo", runner.animator_fsm.current_state_name);
		Assert.Equal(3f, runner.cachedTransform.localPosition.y, 3);
	}

	[Fact]
	public void BossWaitsOutItsCooldown()
	{
		Device.ReturnToStage(1002);
		GameTaskManager.getInstance().mBossBornDeadList.Add(new BossBornDead { id = 203, dead_time = TimeUtil.getNowTicket(true) });
		ChangeSceneAction act = new GameObject("ChangeSceneAction").AddComponent<ChangeSceneAction>();
		act.next_id = "1003";
		Assert.True(Device.Until(() => SceneCore.instance != null && SceneCore.instance.scene.Id == 1003, 600), "no stage 1003");
		// The boss died a moment ago: it stays away, and the exits open meanwhile.
		Engine.Run(200);
		Assert.Empty(Monsters);
		Assert.All(GameObject.Find("stage").GetComponentsInChildren<TeleportTrigger>(), t => Assert.True(t.enabled));
		// Its 5 minutes over, it comes.
		GameTaskManager.getInstance().mBossBornDeadList[0].dead_time -= 5 * 60;
		Assert.True(Device.Until(() => Monsters.Count == 1, 90), "the boss did not come");
		Assert.Equal(203, ((MonsterInfo)Monsters[0].attr).monsterId);
	}

	[Fact]
	public void MonsterReactsDiesAndDropsWhatTheHeroPicksUp()
	{
		Device.ReturnToStage(1001);
		// The combo's third blow throws a soldier (an id from 300 up) into the air; it falls, lies down, climbs up and stands.
		MonsterController soldier = Device.Spawn(301, 1.5f);
		Hold(soldier);
		Assert.True(Device.Until(() => { Device.Press(Atk); return soldier.animator_fsm.current_state_name == "float"; }, 30), "not launched");
		Assert.Equal("1003", Hero.GetComponentInChildren<SpriteManualSequenceAction>().current_skill_id);
		// Its shadow stays on the ground below it.
		Assert.True(Device.Until(() => soldier.cachedTransform.localPosition.y > soldier.baseLandY + 1, 30), "not in the air");
		Assert.True(soldier.cachedTransform.Find("body/shadow").position.y < soldier.cachedTransform.position.y - 0.5f, "the shadow rises with it");
		Assert.True(Device.Until(() => Shows(soldier, "down"), 120), "not down");
		Assert.True(Device.Until(() => Shows(soldier, "climb"), 60), "no climb");
		// Sent fleeing while it climbs, it keeps fleeing: its landing does not stand it up afterwards.
		soldier.animator_fsm.change("Escape");
		Assert.True(Device.Until(() => Shows(soldier, "ready"), 60), "not up");
		Assert.NotEqual("float", soldier.animator_fsm.current_state_name);
		Engine.Run(10);
		Assert.Equal("Escape", soldier.animator_fsm.current_state_name);
		Monsters.Remove(soldier);
		GameObject.Destroy(soldier.gameObject);

		// A slash knocks an ant (defence type 1) back; the boss (type 3) shrugs the first blows off.
		MonsterController ant = Device.Spawn(201, 1.5f);
		Hold(ant);
		float x = ant.cachedTransform.localPosition.x;
		Slash(ant);
		Assert.Equal("hurt", ant.animator_fsm.current_state_name);
		Engine.Run(10);
		Assert.True(Mathf.Abs(ant.cachedTransform.localPosition.x - Hero.cachedTransform.localPosition.x) > Mathf.Abs(x - Hero.cachedTransform.localPosition.x), "not knocked back");
		Assert.True(Device.Until(() => ant.animator_fsm.current_state_name != "hurt", 90));

		// It dies: slow motion, thrown up, gone; exp, gold and the kill are counted; the hero goes up a level.
		int gold = Player.mGold, energy = Player.Energy;
		Player.CurExp = Player.MaxExp - 10;
		TaskInfo hunt = Array.Find(GameTaskManager.getInstance().getCurrentGrowUpTask(), t => t.id == 2002);
		Hold(ant);
		ant.attr.CurHp = 1;
		Slash(ant);
		Assert.Equal("Dead", ant.animator_fsm.current_state_name);
		Assert.True(Time.timeScale < 1);
		Assert.Equal(1, hunt.progress);
		Assert.True(Device.Until(() => ant == null, 300), "the ant stays");
		Assert.DoesNotContain(ant, Monsters);
		Assert.Equal(2, Player.Lv);
		Assert.Equal("2", GameObject.Find("/UI Root/Container/HpPanel/Panel/LvLabel").GetComponent<UILabel>().text);
		Assert.InRange(Player.mGold - gold, 10, 20);
		Assert.Equal(energy - 1, Player.Energy);

		// A felled boss drops from its own table; the hero walks onto a drop and it goes into the bag.
		MonsterController boss = Device.Spawn(203, 1.5f);
		Hold(boss);
		boss.attr.CurHp = 1;
		// Its clips run fast (as a skill clip's speed leaves them), so its die clip comes before the slow motion's delay is out.
		boss.animator.speed = 3f;
		Slash(boss);
		Assert.True(Device.Until(() => Time.timeScale == Game.timeScale, 30), "still slowed");
		Assert.True(Device.Until(() => boss == null, 300), "the boss stays");
		DropItem drop = null;
		Assert.True(Device.Until(() => (drop = SceneCore.land_root.GetComponentInChildren<DropItem>()) != null, 600), "no drops");
		// Boss 203 felled opens area 20, and says so.
		Assert.NotEqual(0, GameDataManager.getInstance().gameData.unlocked_area_flag & 2);
		Assert.True(Device.Until(() => MessagePanel.instance != null, 10));
		Device.Click("/UI Root/Container/MessagePanel/BtnPanel/YesButton");
		Assert.Contains(SceneCore.land_root.GetComponentsInChildren<DropItem>(), d => d.id == 10510101);
		Assert.True(Device.Until(() => drop.title_banner != null, 10));
		Engine.SetAxis("Axis 1", drop.transform.position.x < Hero.transform.position.x ? -1 : 1);
		DropItemPickEffect pick = null;
		Assert.True(Device.Until(() => (pick = Hero.GetComponentInChildren<DropItemPickEffect>()) != null, 300), "not picked up");
		Engine.SetAxis("Axis 1", 0);
		int id = pick.id, had = GameItemManager.getInstance().getSameItemNum(id);
		Assert.True(Device.Until(() => GameItemManager.getInstance().getSameItemNum(id) > had, 90), "not in the bag");
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/TipsPanel").GetComponentInChildren<UILabel>() != null, 30));
		Assert.Equal(string.Format(StringDefine.GET_ITEM_TIPS, EquipConfigData.getInstance().getGoodsById(id).Name), GameObject.Find("/UI Root/Container/TipsPanel").GetComponentInChildren<UILabel>().text);
	}

	// The hero's HP run down to one blow, then the boss beside it strikes.
	static void Die()
	{
		Hero.attr.CurHp = 1;
		Device.Strike(203, 20301);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "Dead", 90), "the hero lives");
	}

	[Fact]
	public void HeroIsHurtDiesAndRevivesOrGoesHomeOrLeaves()
	{
		Device.ReturnToStage(1001);
		// A bite hurts and pushes the hero, and flashes it.
		int hp = Hero.attr.CurHp;
		Device.Strike(201, 20101);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "hurt", 60), "no hurt");
		Assert.True(Hero.attr.CurHp < hp);
		Assert.True(GameObject.Find("/UI Root/Container/HpPanel/Panel/HpBar").GetComponent<UISlider>().value < 1);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 90));

		// The brute's slam throws the hero up; it lands, lies down and gets up.
		Hero.attr.CurHp = Hero.attr.MaxHp;
		float y = Hero.cachedTransform.localPosition.y;
		MonsterController brute = Device.Strike(202, 20201);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "float", 60), "not thrown up");
		Assert.True(Device.Until(() => Hero.cachedTransform.localPosition.y > y + 1, 30), "not in the air");
		Assert.True(Device.Until(() => Hero.animator.GetBool("down"), 90), "no landing");
		Assert.Equal(y, Hero.cachedTransform.localPosition.y);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 60), "did not get up");
		Monsters.Remove(brute);
		GameObject.Destroy(brute.gameObject);

		// Dead: grey and slow, then the death panel; without a revive stone the message leads to the shop.
		Die();
		Assert.True(Camera.main.GetComponent<GrayscaleEffect>().enabled);
		Assert.Equal(0.25f, Time.timeScale);
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/RoleDeadPanel") != null, 300), "no death panel");
		Engine.Tick();
		Assert.Equal(0f, Time.timeScale);
		Device.Click(Dead + "ReviveRoleBtn");
		Assert.Equal(StringDefine.NOT_REVIVE_ITEM_NEED_BY_TIPS, MessagePanel.title);
		Device.Click("/UI Root/Container/MessagePanel/BtnPanel/YesButton");
		Assert.True(Device.Until(() => ShopPanel.instance != null, 10), "no shop");
		Assert.True(ShopPanel.from_role_dead);
		Device.Click("/UI Root/Container/ShopPanel/RoleInfoPanel/CloseButton");
		Assert.True(Device.Until(() => ShopPanel.instance == null, 10));

		// With a stone: full HP, standing, the stone spent, unhurt for a while.
		GameItemManager.getInstance().addItemInBag(10330301, 2);
		Device.Click(Dead + "ReviveRoleBtn");
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/RoleDeadPanel") == null, 10));
		Assert.Equal(Hero.attr.MaxHp, Hero.attr.CurHp);
		Assert.Equal(1, GameItemManager.getInstance().getSameItemNum(10330301));
		Assert.False(Camera.main.GetComponent<GrayscaleEffect>().enabled);
		Assert.False(Hero.canBeAttacked());
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 10));

		// Dead again in the village: home is the village, the hero at its left.
		Engine.Run(200);
		Die();
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/RoleDeadPanel") != null, 300), "no death panel");
		Engine.Tick();
		Device.Click(Dead + "GoHomeBtn");
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null && SceneCore.instance.scene.Id == 1001 && Hero.animator_fsm.current_state_name == "ready", 300), "not home");
		Assert.Equal(Hero.attr.MaxHp, Hero.attr.CurHp);
		Assert.Equal(-12f, Hero.cachedTransform.localPosition.x);

		// And once more: out to the title.
		Engine.Run(200);
		Die();
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/RoleDeadPanel") != null, 300), "no death panel");
		Engine.Tick();
		Device.Click(Dead + "ExitGameBtn");
		Assert.True(Device.Until(() => GameObject.Find(Device.Title) != null, 300), "no title");
	}

	[Fact]
	public void HudShowsBarsBossBarBannersAndTips()
	{
		Device.ReturnToStage(1001);
		const string hp = "/UI Root/Container/HpPanel/";
		Assert.Equal("1", GameObject.Find(hp + "Panel/LvLabel").GetComponent<UILabel>().text);
		Assert.Equal(Hero.attr.PhyAtk.ToString(), GameObject.Find(hp + "Panel/AttackLabel").GetComponent<UILabel>().text);
		Assert.Equal(1f, GameObject.Find(hp + "Panel/HpBar").GetComponent<UISlider>().value);

		// The boss's name banner rides above it; a blow shows its bar on the HUD and counts the combo.
		MonsterController boss = Device.Spawn(203, 1.5f);
		Hold(boss);
		TitleBannerPanel banner = HUDPanel.instance.GetComponentInChildren<TitleBannerPanel>();
		Assert.Same(boss, banner.monster_controller);
		Assert.Equal("蚁魔王[EE1111FF]LV1[-]", banner.transform.Find("Label").GetComponent<UILabel>().text);
		Vector3 at = banner.transform.position;
		boss.cachedTransform.localPosition += new Vector3(0, 1, 0);
		Engine.Tick();
		Assert.True(banner.transform.position.y > at.y, "the banner stays behind");
		boss.cachedTransform.localPosition -= new Vector3(0, 1, 0);
		Slash(boss);
		Assert.True(GameObject.Find(hp + "TargetPanel") != null, "no boss bar");
		Assert.True(GameObject.Find(hp + "TargetPanel/BloodUp").GetComponent<UISprite>().fillAmount < 1);
		Assert.True(banner.transform.Find("HpBar").GetComponent<UISlider>().value < 1);
		Assert.Equal(1, ComboPanel.instance.combo);
		Assert.True(Device.Until(() => GameObject.Find(hp + "TargetPanel") == null, 200), "the boss bar stays");

		// A toast tip shows for a while.
		UIManager.getInstance().showTips("hello", Color.white);
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/TipsPanel").GetComponentInChildren<UILabel>() != null, 30));
		Assert.Equal("hello", GameObject.Find("/UI Root/Container/TipsPanel").GetComponentInChildren<UILabel>().text);
		Assert.Contains("  label Label: hello", Scenes.Screen());
		Assert.True(Device.Until(() => GameObject.Find("/UI Root/Container/TipsPanel").GetComponentInChildren<UILabel>() == null, 150), "the tip stays");

		// Cleaned on leaving the stage, the HUD keeps none of its banners and numbers.
		Device.Spawn(201, 3f);
		Device.Strike(201, 20101);
		Assert.True(Device.Until(() => HUDPanel.instance.GetComponentInChildren<DamagePanel>() != null, 60), "no damage number");
		Assert.True(HUDPanel.instance.transform.childCount >= 4);
		HUDPanel.instance.clean();
		Engine.Tick();
		Assert.Equal(0, HUDPanel.instance.transform.childCount);
	}
}
