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
		Engine.RegisterScene("LoginScene", () => BuildUI("StartGamePanel"));
		Engine.RegisterScene("CopyScene", BuildCopyScene);
		new GameObject(start).AddComponent(start);
		// The network test scene also holds Net, which pumps the receive queue.
		if (start == "NetTestMain") new GameObject("Net").AddComponent<Net>();
	}

	// The UI root (UIManager with its container, TipsPanel and Overlay), the UI camera, Net and HelpPanelControl.
	static void BuildUI(params string[] initPanels)
	{
		GameObject root = new GameObject("UI Root");
		GameObject camera = Child(root, "Camera");
		camera.AddComponent<Camera>().orthographicSize = 1;
		camera.AddComponent<UICamera>();
		camera.AddComponent<UICameraAdjustor>();
		GameObject container = Child(root, "Container");
		Child(container, "TipsPanel");
		Child(container, "Overlay").AddComponent<UITexture>();
		UIManager manager = root.AddComponent<UIManager>();
		manager.container = container;
		manager.initPanels = initPanels;
		new GameObject("Net").AddComponent<Net>();
		new GameObject("HelpPanelControl").AddComponent<HelpPanelControl>();
	}

	// The game scene: the UI with the HUD panels, Core, Land, the camera rig and the hardware joystick.
	static void BuildCopyScene()
	{
		BuildUI("HpPanel", "HUDPanel", "ComboPanel", "TopMenuPanel", "SmallMapPanel", "ControlPadPanel");
		new GameObject("Land");
		GameObject rig = new GameObject("CameraObject");
		GameObject main = Child(rig, "Main Camera");
		main.tag = "MainCamera";
		main.transform.localPosition = new Vector3(0, 0, -10);
		main.AddComponent<Camera>().orthographicSize = 5;
		main.AddComponent<GrayscaleEffect>().enabled = false;
		rig.AddComponent<LockTransform>().enabled = false;
		new GameObject("StandardJoyStickController").AddComponent<StandardJoyStickController>();
		new GameObject("Core").AddComponent<Core>();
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
		if (go == null) return false;
		UICamera.Click(go);
		return true;
	}

	// The open panels with their visible labels and buttons, then the IMGUI text.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in Engine.Roots()) {
			foreach (UIPanel panel in root.GetComponentsInChildren<UIPanel>()) {
				sb.AppendLine("panel " + PathOf(panel.transform));
				foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
					if (label.enabled && Owner(label.transform) == panel && !string.IsNullOrEmpty(label.text))
						sb.AppendLine("  label " + label.name + ": " + label.text);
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
