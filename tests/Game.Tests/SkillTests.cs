using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// Jobs 10, 11 and 15: skills, combos and magics that hit monsters; the quick-slot prop; buffs.
public class SkillTests
{
	const KeyCode Atk = KeyCode.JoystickButton0, Prop = KeyCode.JoystickButton1, Jump = KeyCode.JoystickButton2, L1 = KeyCode.JoystickButton4, R1 = KeyCode.JoystickButton5;

	static BaseController Hero { get { return Game.heroController; } }

	static MonsterController[] Monsters() { return SceneCore.land_root.GetComponentsInChildren<MonsterController>(); }

	static SpriteManualSequenceAction Skill() { return Hero.GetComponentInChildren<SpriteManualSequenceAction>(); }

	// The hero walks right up to the first monster of the wave and stands facing it: in the beginner stage, or in stage 1002
	// (no tutorial; a wave of two monsters 201 and a moth 204).
	static MonsterController WalkToMonster(bool tutorial = true)
	{
		if (tutorial) Device.NewPlayerInStage(); else Device.ReturnToStage(1002);
		MonsterController target = null;
		Engine.SetAxis("Axis 1", 1);
		Assert.True(Device.Until(() => (target = Array.Find(Monsters(), m => Mathf.Abs(m.cachedTransform.localPosition.x - Hero.cachedTransform.localPosition.x) < 1.8f)) != null, 600), "no monster reached");
		Engine.SetAxis("Axis 1", 0);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready" && Hero.locked == 0, 60));
		Engine.Run(10);
		if (Hero.left != target.cachedTransform.localPosition.x < Hero.cachedTransform.localPosition.x) Hero.turn();
		return target;
	}

	[Fact]
	public void GroundComboHitsMonsterWithFeedbackAndAirSkillLands()
	{
		MonsterController target = WalkToMonster();
		int hp = target.attr.CurHp;

		Device.Press(Atk);
		Assert.Equal("skill", Hero.animator_fsm.current_state_name);
		SpriteManualSequenceAction skill = Skill();
		Assert.Equal(10101, skill.skilld_config_id);
		Assert.Equal("1001", skill.current_skill_id);
		Assert.True(Device.Until(() => target.attr.CurHp < hp, 30), "the slash did not hit");
		Assert.Equal(1, ComboPanel.instance.combo);
		Assert.NotNull(GameObject.Find("hit_effect"));
		Assert.NotNull(HUDPanel.instance.transform.Find("DamagePanel"));
		Assert.True(ShakeCamera.instance != null);

		// The next press inside the clip chains the second strike.
		Device.Press(Atk);
		Assert.Equal("1002", Skill().current_skill_id);
		Assert.True(Device.Until(() => ComboPanel.instance.combo == 2, 30), "the second strike did not hit");
		Assert.True(Device.Until(() => Hero.locked == 0 && Skill() == null, 90));

		// Jump, then attack in the air: the air combo, then a landing into ready.
		Device.Press(Jump);
		Device.Press(Atk);
		Assert.Equal("air_skill", Hero.animator_fsm.current_state_name);
		Assert.Equal(10102, Skill().skilld_config_id);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 120), "no landing after the air skill");

		// A magic slot asked for while an air combo runs replaces the combo with the slot's magic.
		GameItemManager items = GameItemManager.getInstance();
		items.addItemInBag(10210101);
		Assert.True(items.useMagic(items.getItem(10210101), 0));
		Device.Press(Jump);
		Device.Press(Atk);
		Assert.True(Device.Until(() => Skill().can_destroy, 30));
		Hero.animator_fsm.board.add<string>("param", "magic:1");
		Hero.animator_fsm.change("air_skill");
		Assert.Equal(40401, Skill().skilld_config_id);

		// On a device with a decimal comma a slash hits at its time all the same.
		Assert.True(Device.Until(() => Hero.locked == 0 && Skill() == null, 90));
		MonsterController ant = Device.Spawn(201, 1.5f);
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			hp = ant.attr.CurHp;
			Device.Press(Atk);
			Assert.True(Device.Until(() => ant.attr.CurHp < hp, 10), "the slash hit late");
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	// A slash sends a moth's spit back, and it hits the moth (in the village: in the beginner stage the ants crowd the hero).
	[Fact]
	public void SlashSendsASpitBackAtItsMoth()
	{
		Device.ReturnToStage(1001);
		MonsterController moth = Device.Spawn(204, 4f);
		moth.ai.stop();
		moth.animator_fsm.board.add<int>("skill", 20401);
		moth.animator_fsm.board.add<onFinishCallback>("callback", delegate { });
		moth.animator_fsm.change("skill");
		SpriteTrackAction spit = null;
		Assert.True(Device.Until(() => (spit = SpriteTrackAction.bullets_list.Find(b => b.getCntl() == moth)) != null && Mathf.Abs(spit.transform.position.x - Hero.transform.position.x) < 3, 90), "no spit");
		int hp = moth.attr.CurHp;
		Device.Press(Atk);
		Assert.True(Device.Until(() => moth.attr.CurHp < hp, 60), "the spit did not fly back");
	}

	[Fact]
	public void QuickSlotPropIsUsedAndConsumed()
	{
		WalkToMonster(false);
		GameItemManager items = GameItemManager.getInstance();
		items.addItemInBag(10310201, 2);
		ItemInfo potion = items.getItem(10310201);
		Assert.True(items.useProps(potion, 0));
		// A magic first, to have mana to win back.
		items.addItemInBag(10210101);
		Assert.True(items.useMagic(items.getItem(10210101), 0));
		Device.Press(L1);
		Assert.True(Device.Until(() => Hero.locked == 0 && Skill() == null, 90));
		int mp = Hero.attr.CurMp;
		Assert.True(mp < Hero.attr.MaxMp);

		Device.Press(Prop);
		Assert.Equal("prop", Hero.animator_fsm.current_state_name);
		Assert.Equal(50202, Skill().skilld_config_id);
		Assert.Equal(1, items.getItem(10310201).Number);
		Assert.True(Device.Until(() => Hero.attr.CurMp > mp, 60), "the mana potion gave no mana");
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 60));
	}

	[Fact]
	public void BuffsLandOnTheirTargetsAndAirMagicUsesItsSlot()
	{
		Device.ReturnToStage(1002);
		GameItemManager items = GameItemManager.getInstance();
		items.addItemInBag(10210101);
		items.addItemInBag(10210201);
		Assert.True(items.useMagic(items.getItem(10210101), 0));
		Assert.True(items.useMagic(items.getItem(10210201), 1));
		int heroSpeed = Hero.attr.MoveSpeed;

		// Running at the wave, the hero casts magic slot 2 (the ice) at a monster 3 to 4 ahead: it slows that monster, not the hero.
		Engine.SetAxis("Axis 1", 1);
		Assert.True(Device.Until(() => Array.Exists(Monsters(), m => Mathf.Abs(m.cachedTransform.localPosition.x - Hero.cachedTransform.localPosition.x - 3.5f) < 0.5f), 600), "no monster ahead");
		Engine.SetAxis("Axis 1", 0);
		Device.Press(R1);
		Assert.Equal(40402, Skill().skilld_config_id);
		MonsterController target = null;
		Assert.True(Device.Until(() => (target = Array.Find(Monsters(), m => m.GetComponent<ChangeMoveSpeedBuf>() != null)) != null, 60), "no slow on a monster");
		Assert.Equal(heroSpeed, Hero.attr.MoveSpeed);
		int slowed = target.attr.MoveSpeed;
		Assert.True(Device.Until(() => target.GetComponent<ChangeMoveSpeedBuf>() == null, 150));
		Assert.Equal(slowed + 1, target.attr.MoveSpeed);
		Assert.True(Device.Until(() => Hero.locked == 0 && Skill() == null, 60));

		// In the air, magic slot 1 is the fire.
		Device.Press(Jump);
		Device.Press(L1);
		Assert.Equal("air_skill", Hero.animator_fsm.current_state_name);
		Assert.Equal(40401, Skill().skilld_config_id);
		Assert.True(Device.Until(() => Hero.animator_fsm.current_state_name == "ready", 150));

		// The poison claws of boss 203 wear the hero's HP down, not the boss's.
		MonsterController boss = Device.Strike(203, 20301);
		ChangeHpBuf dot = null;
		Assert.True(Device.Until(() => (dot = Hero.GetComponent<ChangeHpBuf>()) != null, 60), "no poison on the hero");
		Assert.Same(Hero, dot.cntl);
		int hp = Hero.attr.CurHp, bossHp = boss.attr.CurHp;
		Engine.Run(40);
		Assert.True(Hero.attr.CurHp < hp);
		Assert.Equal(bossHp, boss.attr.CurHp);

		// Its last tick kills too: the wave gone, the hero runs on at 1 HP and falls dead as the poison ends.
		Assert.True(Device.Until(() => dot.duration <= dot.elapse, 60));
		foreach (MonsterController m in Monsters()) { SceneCore.instance.monsters.Remove(m); GameObject.Destroy(m.gameObject); }
		Engine.SetAxis("Axis 1", 1);
		Engine.Run(20);
		Hero.attr.CurHp = 1;
		Assert.True(Device.Until(() => dot == null, 30));
		Assert.Equal("Dead", Hero.animator_fsm.current_state_name);
		Engine.SetAxis("Axis 1", 0);
	}
}
