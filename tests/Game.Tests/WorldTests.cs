using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	const string UI = "/UI Root/Container/";

	static PlayerInfo Player { get { return GamePlayerManager.getInstance().CurPlayer; } }

	// A key held for the given frames, then let go for two.
	static void Tap(KeyCode key, int frames = 2)
	{
		Device.Press(key, frames);
		Engine.Tick();
	}

	// Leaves the stage for scene id with the hero at x, as an exit's callback does (TeleportTrigger).
	static void Go(string id, float x)
	{
		ChangeSceneAction cs = new GameObject("ChangeSceneAction").AddComponent<ChangeSceneAction>();
		cs.next_id = id;
		cs.cb = delegate {
			SceneLoader.unprepare(id);
			Game.hero.transform.localPosition = new Vector3(x, 0, 0);
		};
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null && SceneCore.instance.area_scene.Id.ToString() == id, 200), "not in " + id);
	}

	// Runs right until an exit takes the hero; where the run stops short of it at the stage's end (its last
	// step would cross the bound), a fresh push from a stand takes the small first step into it.
	static bool WalkIntoTheRightExit()
	{
		for (int push = 0; push < 3 && ChangeSceneAction.instance == null; push++) {
			Engine.SetAxis("Axis 1", 1);
			float x = float.NaN;
			while (ChangeSceneAction.instance == null && Game.hero.transform.position.x != x) {
				x = Game.hero.transform.position.x;
				Engine.Run(6);
			}
			Engine.SetAxis("Axis 1", 0);
			Engine.Run(6);
		}
		return ChangeSceneAction.instance != null;
	}

	[Fact]
	public void NpcRingOpensAndTalkAcceptsTheStoryQuest()
	{
		Device.NewPlayerInStage();
		GuidePanel.instance.clickNoBtn();
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null && Player.mIsceneID == 1001), "not in the village");
		Transform elder = Device.Npc(403).transform;
		Engine.SetAxis("Axis 1", 1);
		// Passing the smith, the first of the village's NPCs, the hero is near an NPC.
		Transform smith = Device.Npc(401).transform;
		Assert.True(Device.Until(() => Mathf.Abs(smith.position.x - Game.hero.transform.position.x) < 1f, 200), "never near the smith");
		Assert.True((Game.heroController as PlayerController).near_npc);
		Assert.True(Device.Until(() => elder.position.x - Game.hero.transform.position.x < 1.5f, 200), "never near the elder");
		Engine.SetAxis("Axis 1", 0);
		Engine.Run(10);
		Tap(KeyCode.JoystickButton0);
		string ring = UI + "NpcPanel/Panel/Btns/";
		Assert.NotNull(GameObject.Find(ring + "SplitgoodsButton"));
		Assert.NotNull(GameObject.Find(ring + "GoodsRefineButton"));
		Assert.Null(GameObject.Find(ring + "ForgeButton"));
		Device.Click(ring + "TalkButton");
		Assert.Null(GameObject.Find(UI + "NpcPanel"));
		Assert.Equal("年轻人，你终于来了。", Device.Text(UI + "TalkPanel/Panel/ContentLabel"));
		Assert.Contains(GameTaskManager.getInstance().getCurrentStoryTask(), t => t.id == 1001 && t.finished);
		Device.Click(UI + "TalkPanel/Control/NextButton");
		Assert.Equal("森林深处的蚁魔越来越多，村子需要你的帮助。", Device.Text(UI + "TalkPanel/Panel/ContentLabel"));
		Device.Click(UI + "TalkPanel/Control/NextButton");
		Assert.Null(GameObject.Find(UI + "TalkPanel"));
	}

	[Fact]
	public void ExitFadesIntoTheNextStageAndABossClearUnlocksTheNextArea()
	{
		Device.ReturnToStage(1001);
		UITexture overlay = GameObject.Find(UI + "Overlay").GetComponent<UITexture>();
		Assert.True(WalkIntoTheRightExit(), "never left by the exit");
		Assert.True(Device.Until(() => overlay.alpha >= 1f), "no fade out");
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null), "no fade in");
		Assert.False(overlay.enabled);
		Assert.Equal(1002, Player.mIsceneID);
		Assert.Equal(-18f, Game.hero.transform.position.x, 1);
		// Effects still showing when the stage changes all go back to the pool.
		ObjPool.prepare("fx", "drop/drop_01", 3);
		for (int i = 0; i < 3; i++) ObjPool.get("fx", "drop/drop_01").transform.parent = SceneLoader.effectNode.transform;
		SceneLoader.unprepare();
		Engine.Tick();
		Assert.Equal(0, SceneLoader.effectNode.transform.childCount);

		// The way into area 20 starts in the village: while the area is locked its exit names the boss to beat.
		Go("1001", -19.5f);
		Engine.SetAxis("Axis 1", -1);
		Assert.True(Device.Until(() => GameObject.Find(UI + "TipsPanel")?.GetComponentInChildren<UILabel>()?.text == string.Format(StringDefine.OPEN_ZONE_NEED_KILL_TIPS, "蚁魔王"), 60), "no warning");
		Engine.Run(30);
		Assert.Equal(1001, Player.mIsceneID);
		Engine.SetAxis("Axis 1", 0);

		// The boss stage: its exit stays shut while the boss lives; the boss's death opens it and area 20, and says so.
		Go("1003", -15);
		TeleportTrigger exit = GameObject.Find("stage").GetComponentInChildren<TeleportTrigger>();
		Assert.False(exit.enabled);
		Assert.True(Device.Until(() => SceneCore.instance.monsters.Count > 0), "no monsters");
		foreach (MonsterController m in SceneCore.instance.monsters.ToArray()) SceneCore.instance.onMonsterDead(m);
		Assert.True(exit.enabled);
		Assert.Equal(string.Format(StringDefine.OPEN_ZONE_TIPS, "落霞山脉"), MessagePanel.title);
		Assert.Equal(3, GameDataManager.getInstance().gameData.unlocked_area_flag);   // the exits' own area, and area 20
		Assert.True(Device.Until(() => MessagePanel.instance != null, 10));
		Device.Click(UI + "MessagePanel/BtnPanel/YesButton");
		Go("1001", -19.5f);
		Engine.SetAxis("Axis 1", -1);
		Assert.True(Device.Until(() => Player.mIsceneID == 2010 && ChangeSceneAction.instance == null), "the exit did not lead to 2010");
	}

	[Fact]
	public void MapKeyCyclesTheMapsAndANewAreaShowsItsBanner()
	{
		string run = Device.NewPlayerInStage();
		Assert.True(GameObject.Find(UI + "SmallMapPanel/Panel/MapList/List/10/1/Point") != null, "current cell unmarked");
		Tap(KeyCode.JoystickButton3);
		Assert.Null(GameObject.Find(UI + "SmallMapPanel"));
		Assert.Null(GameObject.Find(UI + "MapPanel"));
		Tap(KeyCode.JoystickButton3);
		Assert.Equal("Regional1", GameObject.Find(UI + "MapPanel/Panel/Region").GetComponent<UISprite>().spriteName);
		Assert.Equal(new Color(0.36078432f, 1, 1, 1), GameObject.Find(UI + "MapPanel/Panel/MapList/List/10/1/Bg").GetComponent<UISprite>().color);
		Tap(KeyCode.JoystickButton3);
		Assert.Null(GameObject.Find(UI + "MapPanel"));
		Tap(KeyCode.JoystickButton3);
		Assert.NotNull(GameObject.Find(UI + "MapPanel"));

		Go("2010", 0);
		GameObject region = GameObject.Find(UI + "MapPanel/Panel/Region");
		Assert.Equal("Regional2", region.GetComponent<UISprite>().spriteName);
		Assert.True(region.GetComponent<TweenAlpha>().enabled);
		Assert.Null(GameObject.Find(UI + "MapPanel/Panel/MapList/List/10"));
		Assert.NotNull(GameObject.Find(UI + "MapPanel/Panel/MapList/List/20/2010/Point"));

		// Back on the device later, the stage opens with its area's region on the screen panel.
		Device.Start(run);
		Assert.True(Device.Until(() => GameObject.Find(Device.Title) != null), "no title");
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Assert.True(Device.Until(() => GameObject.Find(UI + "ScreenPanel") != null), "no screen panel");
		Assert.Equal("Regional2", GameObject.Find(UI + "ScreenPanel/Region").GetComponent<UISprite>().spriteName);
	}

	static int Step { get { return GuidePanel.instance.mGuideIndex - 2; } }

	// Runs the input, then frames; the guide must have moved on to step next.
	static void Does(int next, Action input)
	{
		input();
		Assert.True(Device.Until(() => Step == next, 60), "step " + (next - 2) + " not done");
	}

	static void Push(string axis, float v, int frames)
	{
		Engine.SetAxis(axis, v);
		Engine.Run(frames);
		Engine.SetAxis(axis, 0);
	}

	static string HeroState { get { return Game.heroController.animator_fsm.current_state_name; } }

	// Waits for the hero to stand; the guide must still wait on step (no step passes by itself).
	static void Stands(int step)
	{
		Assert.True(Device.Until(() => HeroState == AnimatorFSMStandState.STATE_NAME, 150), "never stood");
		Engine.Run(5);
		Assert.Equal(step, Step);
	}

	[Fact]
	public void TutorialStepsThroughEveryMoveThenReplaysOrLeavesForTheVillage()
	{
		Device.NewPlayerInStage();
		string talk = UI + "GuidePanel/TalkPanel/";
		Assert.Equal("欢迎来到启芒森林！跟着提示学习基本操作吧。", Device.Text(talk + "ContentLabel"));
		Device.Click(talk + "NextButton");
		Assert.Equal(3, Step);
		Assert.Equal("左右推动摇杆移动。", Device.Text(talk + "ContentLabel"));
		Assert.Null(GameObject.Find(talk + "NextButton"));
		Does(5, () => Push("Axis 1", 1, 3));
		Does(7, () => Push("Axis 2", 1, 5));
		Engine.Run(15);
		Does(9, () => { Tap(KeyCode.JoystickButton2); Tap(KeyCode.JoystickButton2); });
		Engine.Run(30);
		Does(11, () => { Tap(KeyCode.JoystickButton2); Tap(KeyCode.JoystickButton2, 30); });
		Stands(11);
		Does(13, () => { Engine.SetAxis("Axis 2", 1); Engine.Run(5); Tap(KeyCode.JoystickButton2); Engine.SetAxis("Axis 2", 0); });
		Stands(13);
		Does(15, () => Tap(KeyCode.JoystickButton0));
		Stands(15);
		Does(17, () => Tap(KeyCode.JoystickButton4));
		Stands(17);
		Does(19, () => { Tap(KeyCode.JoystickButton2); Tap(KeyCode.JoystickButton0); });
		Stands(19);
		Does(21, () => { Engine.SetAxis("Axis 2", -1); Tap(KeyCode.JoystickButton0); Engine.SetAxis("Axis 2", 0); });
		Stands(21);
		Does(23, () => { Tap(KeyCode.JoystickButton2); Engine.SetAxis("Axis 2", 1); Tap(KeyCode.JoystickButton0); Engine.SetAxis("Axis 2", 0); });
		Stands(23);
		Does(25, () => Tap(KeyCode.JoystickButton0));
		Stands(25);
		Does(27, () => { Tap(KeyCode.JoystickButton2); Tap(KeyCode.JoystickButton0); });
		Stands(27);
		Does(29, () => Tap(KeyCode.JoystickButton1, 10));
		Stands(29);
		Does(31, () => Tap(KeyCode.JoystickButton4));
		Stands(31);
		Does(33, () => Tap(KeyCode.JoystickButton1));
		Assert.Equal("prop", HeroState);

		// The closing question: attack answers the button the stick highlights, prop answers No.
		Engine.Tick();
		Assert.Equal(0f, Time.timeScale);
		Push("Axis 2", -1, 2);
		Push("Axis 2", 1, 2);
		Tap(KeyCode.JoystickButton0);
		Assert.Null(GameObject.Find(UI + "GuidePanel"));
		Assert.True(Device.Until(() => ChangeSceneAction.instance == null && Player.mIsceneID == 1001), "not in the village");
		Assert.Equal(-12f, Game.hero.transform.position.x, 1);
		Assert.False(Game.heroController.left);

		// Again on a new player: Yes (stick up, attack) replays; prop answers No even with Yes highlighted.
		Device.NewPlayerInStage();
		GuidePanel.instance.mGuideIndex = 33;
		GuidePanel.instance.next();
		Engine.Tick();
		Push("Axis 2", -1, 2);
		Tap(KeyCode.JoystickButton0);
		Assert.Equal(Game.timeScale, Time.timeScale);
		Assert.Equal("欢迎来到启芒森林！跟着提示学习基本操作吧。", Device.Text(talk + "ContentLabel"));
		GuidePanel.instance.mGuideIndex = 33;
		GuidePanel.instance.next();
		Push("Axis 2", -1, 2);
		Tap(KeyCode.JoystickButton1);
		Assert.Null(GameObject.Find(UI + "GuidePanel"));

		// The key lookup answers the key and state asked for: a held prop is the block entry, not the tapped one.
		Assert.Equal("block", OperatorConfigData.getInstance().getKeyByKeyAndKeyStutasAndRock("ready", "prop", "press").Trigger);
	}
}
