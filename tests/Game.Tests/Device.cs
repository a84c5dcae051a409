using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh device in a temporary folder, booted through the start's own scene builders.
public static class Device
{
	public const string Title = "/UI Root/Container/StartGamePanel";
	public const string Creation = "/UI Root/Container/CreateCharacterPanel";

	public static string AppDir { get { return Path.Combine(AppContext.BaseDirectory, "app"); } }

	public static string Boot(string start)
	{
		string run = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Start(run, start);
		return run;
	}

	// Starts the program again on the device in run (its persistent and cache folders kept), as a new process would.
	public static void Start(string run, string start = "Startup")
	{
		ResetStatics();
		Scenes.Boot(AppDir, run, start);
	}

	public static void Empty()
	{
		ResetStatics();
		string run = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Engine.Reset(AppDir, Path.Combine(run, "persistent"), Path.Combine(run, "cache"));
	}

	// Runs frames until cond holds, at most max; returns whether it holds.
	public static bool Until(Func<bool> cond, int max = 300)
	{
		for (int i = 0; i < max && !cond(); i++) Engine.Tick();
		return cond();
	}

	// An NGUI click at that hierarchy path, then a frame (the start's `click`).
	public static void Click(string path)
	{
		Assert.True(Scenes.Click(path), "no clickable object at " + path);
		Engine.Tick();
	}

	// A new player named name, made on the title and creation panels, standing in the beginner stage (scene 1).
	public static string NewPlayerInStage(string name = "Hero")
	{
		string run = Boot("Startup");
		Assert.True(Until(() => GameObject.Find(Title) != null), "no title");
		Click(Title + "/Panel/List/1StartGameBtn");
		Scenes.Type(Creation + "/Panel/Input", name);
		Click(Creation + "/Panel/CreateButton");
		Assert.True(Until(() => Game.hero != null && GameObject.Find("stage") != null), "no stage");
		return run;
	}

	// A new player saved in that scene starts the game again and stands in it.
	public static string ReturnToStage(int scene)
	{
		string run = NewPlayerInStage();
		GamePlayerManager.getInstance().CurPlayer.mIsceneID = scene;
		GameDataManager.getInstance().Save();
		Start(run);
		Assert.True(Until(() => GameObject.Find(Title) != null), "no title");
		Click(Title + "/Panel/List/1StartGameBtn");
		Assert.True(Until(() => Game.hero != null && GameObject.Find("stage") != null && SceneCore.instance.scene.Id == scene, 600), "no stage " + scene);
		return run;
	}

	// A key held for the given frames, then let go for one.
	public static void Press(KeyCode key, int frames = 2)
	{
		Engine.SetKey(key, true);
		Engine.Run(frames);
		Engine.SetKey(key, false);
		Engine.Tick();
	}

	// The main menu (the top menu's drop button), then one of its buttons.
	public static void FromMenu(string button)
	{
		Click("/UI Root/Container/TopMenuPanel/DropButton");
		Click("/UI Root/Container/NavigatorPanel/ButtonGrid/" + button);
	}

	public static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	public static NpcController Npc(int id)
	{
		foreach (GameObject root in Engine.Roots())
			foreach (NpcController n in root.GetComponentsInChildren<NpcController>())
				if (n.npc_data.Id == id) return n;
		return null;
	}

	// A monster made as SceneCore.createMonster makes one, dx in front of the hero; the hero faces it.
	public static MonsterController Spawn(int id, float dx, int lv = 1)
	{
		BaseController hero = Game.heroController;
		GameObject kernal = new GameObject("monster");
		kernal.transform.parent = SceneCore.land_root.transform;
		kernal.transform.localPosition = hero.cachedTransform.localPosition + new Vector3(hero.left ? -dx : dx, 0, 0);
		GameObject body = ObjPool.Instantiate(Resources.Load("monster/" + MonsterConfigData.getInstance().getMonsterInfoByID(id).Model));
		body.name = "body";
		body.transform.parent = kernal.transform;
		body.transform.localPosition = Vector3.zero;
		MonsterController cntl = kernal.AddComponent<MonsterController>();
		cntl.attr = new MonsterInfo(id, lv, false);
		cntl.updateLand();
		SceneCore.instance.monsters.Add(cntl);
		Engine.Tick();
		return cntl;
	}

	// A monster beside the hero, its AI held, strikes once with its skill.
	public static MonsterController Strike(int id, int skill)
	{
		MonsterController m = Spawn(id, 1.5f);
		m.ai.stop();
		m.animator_fsm.board.add<int>("skill", skill);
		m.animator_fsm.board.add<onFinishCallback>("callback", delegate { });
		m.animator_fsm.change("skill");
		return m;
	}

	// Each static field of the game and the plug-ins with its first value (and a collection's first content).
	static List<Tuple<FieldInfo, object, object[]>> firstStatics;

	// Puts those statics back as a new process has them (the first call only records them).
	static void ResetStatics()
	{
		if (firstStatics != null) {
			foreach (Tuple<FieldInfo, object, object[]> s in firstStatics) {
				if (!s.Item1.IsInitOnly) s.Item1.SetValue(null, s.Item2);
				if (s.Item3 == null) continue;
				if (s.Item2 is IDictionary dict) {
					dict.Clear();
					foreach (DictionaryEntry e in s.Item3) dict.Add(e.Key, e.Value);
				} else {
					IList list = (IList)s.Item2;
					list.Clear();
					foreach (object o in s.Item3) list.Add(o);
				}
			}
			return;
		}
		firstStatics = new List<Tuple<FieldInfo, object, object[]>>();
		foreach (Assembly asm in new[] { typeof(Startup).Assembly, typeof(UICamera).Assembly }) {
			foreach (Type t in asm.GetTypes()) {
				if (t.ContainsGenericParameters) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsLiteral) continue;
					object v = f.GetValue(null);
					object[] content = null;
					if (v is IDictionary dict) content = dict.Cast<DictionaryEntry>().Cast<object>().ToArray();
					else if (v is IList list && !(v is Array)) content = list.Cast<object>().ToArray();
					firstStatics.Add(Tuple.Create(f, v, content));
				}
			}
		}
	}
}
