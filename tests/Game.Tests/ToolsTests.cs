using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolsTests
{
	static void Near(float expected, float actual) { Assert.Equal(expected, actual, 3); }
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " != " + actual); }

	static GameObject NewCamera(string name, string tag, Vector3 at)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = at;
		go.AddComponent<Camera>().orthographicSize = 1;
		return go;
	}

	[Fact]
	public void FpsDisplayCountsFramesOverRealTime()
	{
		Device.Empty();
		new GameObject("fps").AddComponent<XftFpsDisplay>();
		for (int i = 0; i < 8; i++) Engine.Tick(0.25f);
		// Six frames (the Start frame included) when the window first exceeds a second, 1.25 s later.
		Assert.Contains("208.3ms 4.80FPS", Engine.GuiLabels);
	}

	[Fact]
	public void ScreenFittingOnTallerAndWiderScreens()
	{
		// 4:3 is taller than the 960x640 design: the UI camera and the "Camera" grow, the UI container shrinks.
		Device.Boot("Startup");
		Engine.SetScreen(1024, 768);
		Assert.True(Device.Until(() => Engine.LoadedLevel == "LoginScene"));
		GameObject cam = NewCamera("cam", "Camera", Vector3.zero);
		GameObject main = NewCamera("main", "MainCamera", new Vector3(0, 0, -10));
		main.camera.orthographicSize = 5;
		GameObject item = new GameObject("item");
		item.transform.localPosition = new Vector3(3, 1, 0);
		item.AddComponent<TransformAdjust>();
		GameObject left = new GameObject("left");
		left.AddComponent<bord>().type = 1;
		GameObject right = new GameObject("right");
		right.AddComponent<bord>().type = 2;
		Engine.Tick();
		Near(1.125f, GameObject.Find("UI Root/Camera").camera.orthographicSize);
		Near(0.8889f, GameObject.Find("UI Root/Container").transform.localScale.x);
		Near(1.125f, cam.camera.orthographicSize);
		Assert.Equal(new Vector3(3, 1, 0), item.transform.localPosition);
		Near(new Vector3(-5 * 4f / 3, -5, -2), left.transform.position);
		Near(new Vector3(5 * 4f / 3, -5, -2), right.transform.position);

		// 16:9 is wider: the UI keeps its size and the adjusted item's x stretches by 1.778/1.6 in full-screen mode.
		Device.Boot("Startup");
		Engine.SetScreen(1280, 720);
		Assert.True(Device.Until(() => Engine.LoadedLevel == "LoginScene"));
		cam = NewCamera("cam", "Camera", Vector3.zero);
		item = new GameObject("item");
		item.transform.localPosition = new Vector3(3, 1, 0);
		item.AddComponent<CompentAdjust>().mBisFullScreen = true;
		Engine.Tick();
		Near(1f, GameObject.Find("UI Root/Camera").camera.orthographicSize);
		Near(1f, GameObject.Find("UI Root/Container").transform.localScale.x);
		Near(1f, cam.camera.orthographicSize);
		Near(3 * (1280f / 720) / 1.6f, item.transform.localPosition.x);
	}

	[Fact]
	public void CameraFollowsHeroWithinStageAndMovesParallaxLayer()
	{
		Device.Empty();
		GameObject land = new GameObject("Land");
		GameObject hero = new GameObject("hero");
		hero.transform.parent = land.transform;
		GameObject stage = new GameObject("stage");
		Scene data = stage.AddComponent<Scene>();
		data.width = 40;
		data.height = 12;
		GameObject far = new GameObject("far");
		far.transform.parent = stage.transform;
		far.transform.localPosition = new Vector3(0, 2, 0);
		MapToolBehaviour layer = far.AddComponent<MapToolBehaviour>();
		layer.type = MapToolType.After;
		layer.speed_ratio = 0.5f;
		layer.speed_y_ratio = 0.2f;
		layer.column_count = 3;
		layer.cell_width = 2;
		layer.cell_height = 1;
		layer.repositionNow = true;
		for (int i = 0; i < 4; i++) new GameObject("cell" + i).transform.parent = far.transform;
		SceneCore core = stage.AddComponent<SceneCore>();
		core.data = data;
		core.initialize();
		GameObject rig = new GameObject("CameraObject");
		GameObject main = NewCamera("Main Camera", "MainCamera", new Vector3(0, 0, -10));
		main.transform.parent = rig.transform;
		main.camera.orthographicSize = 5;
		LockTransform lockTransform = rig.AddComponent<LockTransform>();
		LockTransform.reset();
		lockTransform.locked_trans = hero.transform;
		Engine.Tick();
		// The grid: 3 columns of 2x1 cells centred on the layer, the fourth cell on the next row.
		Assert.Equal(new Vector3(-2, 0, 0), far.transform.Find("cell0").localPosition);
		Assert.Equal(new Vector3(2, 0, 0), far.transform.Find("cell2").localPosition);
		Assert.Equal(-2f, far.transform.Find("cell3").localPosition.x);
		Assert.False(layer.repositionNow);

		hero.transform.localPosition = new Vector3(5, 0.5f, 0);
		Engine.Tick();
		Assert.Equal(new Vector3(5, 0.5f, 0), rig.transform.position);
		// The scrollable width is 40 less the 15-unit view; the layer moves by half its share, y by a fifth of the camera's.
		Near(5f / 40 * 0.5f * 25, far.transform.localPosition.x);
		Near(0.5f * 0.2f + 2, far.transform.localPosition.y);

		// Far right: the lagging origin is 1 unit behind the hero, the camera stops half a view from the edge.
		hero.transform.localPosition = new Vector3(20, 0, 0);
		Engine.Tick();
		Assert.Equal(new Vector3(12.5f, 0, 0), rig.transform.position);
		Near(12.5f / 40 * 0.5f * 25, far.transform.localPosition.x);
	}

	[Fact]
	public void BundlesLoadAfterTheirDependenciesAndArePooledAndCounted()
	{
		// The start unpacks AssetBundles.zip and loads the dependency table before the title.
		string persistent = Path.Combine(Device.Boot("Startup"), "persistent");
		Assert.True(Device.Until(() => Engine.LoadedLevel == "LoginScene"));
		string stageUrl = "stages/1_Forest/1_Forest_1";
		UnityEngine.Object stage = null;
		// As SceneLoader loads a stage: bundles kept in the auto-clean cache.
		ResourceHelper.Instantiate(stageUrl, stageUrl, (name, res) => stage = res, true, false, true);
		Assert.NotNull(((GameObject)stage).GetComponent<Scene>());
		Assert.Equal(new[] { "common/stage_shared.assetbundle", "Resources/stages/1_Forest/1_Forest_1$prefab.assetbundle" },
			ResourceHelper.autoCleanCachedResources.Select(r => r.url.Substring(persistent.Length + "/android/".Length)));
		ResourceHelper.Instantiate(stageUrl, stageUrl, (name, res) => Assert.Same(stage, res), true, false, true);
		Assert.All(ResourceHelper.autoCleanCachedResources, r => Assert.Equal(2, r.reference));
		AssetBundle bundle = ResourceHelper.autoCleanCachedResources[1].asset;
		ResourceHelper.ClearnAllAutoCleanCachedResources();
		Assert.Empty(ResourceHelper.autoCleanCachedResources);
		Assert.True(bundle == null);

		// The pool (filled from Resources) hands its copies out active, oldest first; one given back waits inactive.
		ObjPool.prepare("hero", "player/101", 2);
		GameObject first = null;
		ResourceHelper.Instantiate("hero", "player/101", (name, res) => first = ObjPool.Instantiate(res), false, true, true);
		Assert.True(first.activeSelf);
		Assert.Equal("hero", first.GetComponent<ObjPoolItemAllocate>().prefab_name);
		ObjPool.get("hero", "player/101");
		Assert.Null(ObjPool.get("hero", "player/101"));
		ObjPool.add(first);
		Assert.False(first.activeSelf);
		Assert.Same(first, ObjPool.get("hero", "player/101"));

		// The asset-bundle manager reads <persistent>/AssetBundles (as a patch lays it out) and counts its shared dependency.
		foreach (string file in new[] { "common/stage_shared", "Resources/stages/1_Forest/1_Forest_1$prefab", "Resources/stages/2_Mountains/2_Mountains_1$prefab" }) {
			Directory.CreateDirectory(Path.GetDirectoryName(persistent + "/AssetBundles/" + file));
			File.Copy(persistent + "/android/" + file + ".assetbundle", persistent + "/AssetBundles/" + file + ".assetbundle");
		}
		AssetBundleManager manager = AssetBundleManager.Instance();
		string forest = "Resources/stages/1_Forest/1_Forest_1$prefab", mountains = "Resources/stages/2_Mountains/2_Mountains_1$prefab";
		Assert.Equal("1_Forest_1", manager.LoadResourceImmediate(forest).name);
		UnityEngine.Object loaded = null;
		manager.LoadResourceAtCoroutine(mountains, (name, res) => loaded = res);
		Engine.Tick();
		Assert.Same(loaded, manager.GetResourceWithPrefab("Resources/stages/2_Mountains/2_Mountains_1"));
		manager.UnloadDependencies(forest);
		Assert.NotNull(manager.GetResource("common/stage_shared"));
		manager.UnloadDependencies(mountains);
		Assert.Null(manager.GetResource("common/stage_shared"));

		// A bundle missing on disk loads as nothing through either loader.
		bool called = false;
		ResourceHelper.Instantiate("stages/9_None", "stages/9_None", (name, res) => { called = true; Assert.Null(res); }, true, false, true);
		Assert.True(called);
		Assert.Null(manager.LoadResourceImmediate("Resources/stages/9_None$prefab"));
		// An immediate load of a bundle still loading in a coroutine hands nothing yet; the coroutine's load completes.
		string land = "Resources/stages/3_Land/3_Land_1$prefab";
		Directory.CreateDirectory(Path.GetDirectoryName(persistent + "/AssetBundles/" + land));
		File.Copy(persistent + "/android/" + land + ".assetbundle", persistent + "/AssetBundles/" + land + ".assetbundle");
		manager.StartCoroutine(manager.LoadResource(land, false, (name, res) => loaded = res));
		Assert.Null(manager.LoadResourceImmediate(land, false));
		Engine.Tick();
		Assert.Equal("3_Land_1", loaded.name);
	}

	[Fact]
	public void SkillScriptsSaveAndLoadWithTypedParameters()
	{
		Device.Empty();
		Directory.CreateDirectory(Application.persistentDataPath);
		SkillTemplate skill = new SkillTemplate { id = "9" };
		SkillAtomTemplate late = new SkillAtomTemplate { name = "hit", start_time = 0.5f, script_name = "SpriteHitAction" };
		late.script_params.Add(new KeyValuePair<string, object>("offset", new Vector3(1, 2.5f, 0)));
		SkillAtomTemplate early = new SkillAtomTemplate { name = "swing", start_time = 0.1f, script_name = "SpriteBaseActionGenModelAction" };
		early.script_params.Add(new KeyValuePair<string, object>("prefab", "effect/flash_1"));
		early.script_params.Add(new KeyValuePair<string, object>("speed", 1.5f));
		skill.atoms.Add(late);
		skill.atoms.Add(early);
		SkillConfig.addSkill(skill);
		SkillConfig.addSkill(new SkillTemplate { id = "10" });
		SkillConfig.saveSkills(Application.persistentDataPath + "/skills.xml");

		SkillConfig.loadSkill("/skills.xml");
		Assert.Equal(new[] { "10", "9" }, SkillConfig.getAllSkills().Select(s => s.id));
		SkillTemplate loaded = SkillConfig.findSkill("9");
		Assert.Equal(new[] { "swing", "hit" }, loaded.atoms.Select(a => a.name));
		Assert.Equal(0.1f, loaded.atoms[0].start_time);
		Assert.Equal(new object[] { "effect/flash_1", 1.5f }, loaded.atoms[0].script_params.Select(p => p.Value));
		Assert.Equal(new Vector3(1, 2.5f, 0), loaded.atoms[1].script_params.Single(p => p.Key == "offset").Value);
	}

	[Fact]
	public void NotifierCallsEachHandlerOnceInOrder()
	{
		Device.Empty();
		Notifier notifier = Notifier.getInstance();
		List<string> calls = new List<string>();
		EventHandler gold = (evt, param) => calls.Add("gold " + param);
		EventHandler any = (evt, param) => calls.Add(evt + " " + param);
		notifier.addEventHandler(NotifierEventType.GOLD_CHANGE, gold);
		notifier.addEventHandler(NotifierEventType.GOLD_CHANGE, any);
		notifier.addEventHandler(NotifierEventType.GOLD_CHANGE, gold);
		notifier.addEventHandler(NotifierEventType.EXP_CHANGE, any);
		notifier.notifyEvent(NotifierEventType.GOLD_CHANGE, 100);
		notifier.notifyEvent(NotifierEventType.EXP_CHANGE, 5);
		notifier.removeAllEventHandler(any);
		notifier.notifyEvent(NotifierEventType.EXP_CHANGE, 6);
		notifier.notifyEvent(NotifierEventType.GOLD_CHANGE, 7);
		Assert.Equal(new[] { "gold 100", "GOLD_CHANGE 100", "EXP_CHANGE 5", "gold 7" }, calls);
	}

	// The editor's stage-test scene: the camera rig and Land with the hero model 101 and a monster, EditCore, then the test controllers.
	[Fact]
	public void EditCoreStageWithTestControllers()
	{
		Device.Boot("EditCore");
		Assert.True(Device.Until(() => Engine.LoadedLevel == "LoginScene"));
		Engine.Run(3);
		Assert.Equal(40f, SceneCore.instance.data.width);
		Assert.Equal("default error", GamePlayerManager.getInstance().CurPlayer.mSname);
		Assert.Same(Game.hero.transform, GameObject.Find("CameraObject").GetComponent<LockTransform>().locked_trans);

		// The AI test has swapped in a monster controller for the id and level set on it.
		GameObject monster = GameObject.Find("Land/monster");
		Assert.True(monster.GetComponent<TestAiController>() == null);
		Assert.Equal(201, ((MonsterInfo)monster.GetComponent<MonsterController>().attr).monsterId);
		// The hurt test: u launches the hero, i hurts it.
		Engine.SetKey("u", true);
		Engine.Tick();
		Engine.SetKey("u", false);
		Assert.Equal(AnimatorFSMFloatState.STATE_NAME, Game.heroController.animator_fsm.current_state_name);
		Assert.True(Device.Until(() => Game.heroController.animator_fsm.current_state_name != AnimatorFSMFloatState.STATE_NAME));
		Engine.Run(30);
		Engine.SetKey("i", true);
		Engine.Tick();
		Engine.SetKey("i", false);
		Assert.Equal(AnimatorFSMHurtState.STATE_NAME, Game.heroController.animator_fsm.current_state_name);

		// The monster comes and strikes: the hero loses HP and is hurt (its hurt effect shown).
		Assert.True(Device.Until(() => Game.heroController.animator_fsm.current_state_name != AnimatorFSMHurtState.STATE_NAME));
		int hp = Game.heroController.attr.CurHp;
		Assert.True(Device.Until(() => Game.heroController.attr.CurHp < hp));
		Assert.Equal(AnimatorFSMHurtState.STATE_NAME, Game.heroController.animator_fsm.current_state_name);
	}

	// The resource test scene: the UI root (its UIManager runs the group's loading), a hero set on TestCore.
	[Fact]
	public void TestCoreReadsResourceListsAndPreloadsItsStage()
	{
		Device.Boot("TestCore");
		Assert.True(Device.Until(() => Engine.LoadedLevel == "LoginScene"));
		Engine.Run(5);
		Assert.Equal("stages/2_Mountains/2_Mountains_1", ResourceConfig.findResource("stages/2_Mountains/2_Mountains_1").url);
		Assert.Null(ResourceConfig.findResource("stages/9_None"));
		Assert.Equal("monster/202", ResourceConfig.findResource("monster/202").url);
		// Without the stage list the other lists are still searched.
		ResourceConfig.config = null;
		Assert.Equal("player/101", ResourceConfig.findResource("player/101").url);
		Assert.NotNull(GameObject.Find("2_Mountains_1(Clone)"));
		Assert.Equal(2, Engine.Roots().Count(go => go.name == "101(Clone)"));
		Assert.Same(GameObject.Find("TestCore").GetComponent<TestCore>().hero, Game.hero);
	}
}
