using System;
using System.IO;
using System.Text;
using UnityEngine;

// Lays out the device and builds, in code, the root objects of the scenes that Application.LoadLevel asks for.
public static class Scenes
{
	// appDir: the app folder of the build (Resources/, assets/AssetBundles.zip); runDir: persistent and cache folders.
	public static void Boot(string appDir, string runDir, string start)
	{
		string persistent = Path.Combine(runDir, "persistent");
		string cache = Path.Combine(runDir, "cache");
		Directory.CreateDirectory(persistent);
		Directory.CreateDirectory(cache);
		Engine.Reset(appDir, persistent, cache);
		Engine.RegisterScene("LoginScene", BuildLoginScene);
		Engine.RegisterScene("CopyScene", BuildCopyScene);
		// The code's stage and resource test scenes come after start-up (which unpacks and loads what they read),
		// in place of the title scene.
		if (start == "EditCore" || start == "TestCore") {
			Engine.RegisterScene("LoginScene", start == "EditCore" ? (Action)BuildEditCoreScene : BuildTestCoreScene);
			start = "Startup";
		}
		new GameObject(start).AddComponent(start);
		// The network test scene also holds Net, which pumps the receive queue.
		if (start == "NetTestMain") new GameObject("Net").AddComponent<Net>();
	}

	// The editor stage test: the camera rig and Land holding the hero model named 101, EditCore, then its test
	// controllers: the hurt test on the hero (after EditCore, whose Start gives the hero its controller) and the AI
	// test on a monster with its model as "body".
	static void BuildEditCoreScene()
	{
		GameObject rig = new GameObject("CameraObject");
		GameObject main = Child(rig, "Main Camera");
		main.tag = "MainCamera";
		main.transform.localPosition = new Vector3(0, 0, -10);
		main.AddComponent<Camera>().orthographicSize = 5;
		rig.AddComponent<LockTransform>();
		GameObject hero = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("player/101"));
		hero.name = "101";
		hero.transform.parent = new GameObject("Land").transform;
		new GameObject("EditCore").AddComponent<EditCore>();
		hero.AddComponent<TestHurtAndFloatController>();
		GameObject monster = Child(hero.transform.parent.gameObject, "monster");
		GameObject body = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("monster/201"));
		body.name = "body";
		body.transform.parent = monster.transform;
		monster.transform.localPosition = new Vector3(4, 0, 0);
		TestAiController ai = monster.AddComponent<TestAiController>();
		ai.monster_id = 201;
		ai.monster_lv = 1;
	}

	// The resource test: a UI root with no panels and a hero model.
	static void BuildTestCoreScene()
	{
		GameObject root = new GameObject("UI Root");
		UIManager manager = root.AddComponent<UIManager>();
		manager.container = Child(root, "Container");
		manager.initPanels = new string[0];
		GameObject hero = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("player/101"));
		new GameObject("TestCore").AddComponent<TestCore>().hero = hero;
	}

	// The UI root (UIManager with its container, TipsPanel and Overlay), the UI camera and HelpPanelControl.
	static void BuildUI(params string[] initPanels)
	{
		GameObject root = new GameObject("UI Root");
		GameObject camera = Child(root, "Camera");
		camera.AddComponent<Camera>().orthographicSize = 1;
		camera.AddComponent<UICamera>();
		camera.AddComponent<UICameraAdjustor>();
		GameObject container = Child(root, "Container");
		Child(container, "TipsPanel").AddComponent<UIPanel>();
		Child(container, "Overlay").AddComponent<UITexture>();
		UIManager manager = root.AddComponent<UIManager>();
		manager.container = container;
		manager.initPanels = initPanels;
		new GameObject("HelpPanelControl").AddComponent<HelpPanelControl>();
	}

	// The title scene: the hardware joystick, the UI with the title panel, and Net, which keeps itself through
	// later scene loads.
	static void BuildLoginScene()
	{
		new GameObject("StandardJoyStickController").AddComponent<StandardJoyStickController>().enabled = RocketPad.getInstance()._padType != PadType.Virtual;
		BuildUI("StartGamePanel");
		new GameObject("Net").AddComponent<Net>();
	}

	// The game scene: Land, the camera rig, the hardware joystick, Core, then the UI with the HUD panels
	// (Core starts first, so the hero is there when the HUD panels open).
	static void BuildCopyScene()
	{
		new GameObject("Land");
		GameObject rig = new GameObject("CameraObject");
		GameObject main = Child(rig, "Main Camera");
		main.tag = "MainCamera";
		main.transform.localPosition = new Vector3(0, 0, -10);
		main.AddComponent<Camera>().orthographicSize = 5;
		main.AddComponent<GrayscaleEffect>().enabled = false;
		rig.AddComponent<LockTransform>().enabled = false;
		new GameObject("StandardJoyStickController").AddComponent<StandardJoyStickController>().enabled = RocketPad.getInstance()._padType != PadType.Virtual;
		new GameObject("Core").AddComponent<Core>();
		BuildUI("HpPanel", "HUDPanel", "ComboPanel", "TopMenuPanel", "SmallMapPanel", "ControlPadPanel", "ControlPanel");
	}

	// The pad the device has: PadType.Virtual (a touch screen only: the on-screen stick shows and the hardware
	// joystick reader is off) or the hardware pad.
	public static void UsePad(PadType pad)
	{
		RocketPad.getInstance()._padType = pad;
		GameObject joy = GameObject.Find("StandardJoyStickController");
		if (joy != null) joy.GetComponent<StandardJoyStickController>().enabled = pad != PadType.Virtual;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static bool Click(string path)
	{
		GameObject go = GameObject.Find(path);
		return go != null && UICamera.Click(go);
	}

	// Types text into the UIInput at that hierarchy path (its change runs the bound delegates), then submits it.
	public static bool Type(string path, string text)
	{
		GameObject go = GameObject.Find(path);
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		if (input == null) return false;
		input.value = text;
		input.Submit();
		return true;
	}

	// The open panels with their visible labels, sliders and buttons, then the IMGUI text.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in Engine.Roots()) {
			foreach (UIPanel panel in root.GetComponentsInChildren<UIPanel>()) {
				sb.AppendLine("panel " + PathOf(panel.transform));
				foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
					if (label.enabled && Owner(label.transform) == panel && !string.IsNullOrEmpty(label.text))
						sb.AppendLine("  label " + label.name + ": " + label.text);
				foreach (UISlider slider in panel.GetComponentsInChildren<UISlider>())
					if (Owner(slider.transform) == panel)
						sb.AppendLine("  slider " + slider.name + ": " + slider.value);
				foreach (UIButton button in panel.GetComponentsInChildren<UIButton>())
					if (Owner(button.transform) == panel)
						sb.AppendLine("  button " + PathOf(button.transform) + (button.isEnabled ? "" : " (off)"));
			}
		}
		foreach (string text in Engine.GuiLabels) sb.AppendLine("gui label: " + text);
		foreach (string text in Engine.GuiButtons) sb.AppendLine("gui button: " + text);
		return sb.ToString();
	}

	static UIPanel Owner(Transform t)
	{
		for (; t != null; t = t.parent) {
			UIPanel p = t.GetComponent<UIPanel>();
			if (p != null) return p;
		}
		return null;
	}

	static string PathOf(Transform t)
	{
		string path = t.name;
		for (t = t.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return "/" + path;
	}
}
