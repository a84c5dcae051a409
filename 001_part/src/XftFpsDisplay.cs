using UnityEngine;

[System.Serializable]
public class XftFpsDisplay : MonoBehaviour {
	private GUIText gui;
	private float updateInterval;
	private double lastInterval;
	private int frames;
	private string fps_content;
	public XftFpsDisplay () {
		updateInterval = 1.0f;
	}
	
	public void Start () {
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	public void OnDisable () {
		if (gui) {
			DestroyImmediate(gui.gameObject);
		}
	}
	
	public void OnGUI () {
		GUI.Label (new Rect (10, 10, 200, 30), fps_content);
	}
	
	public void Update () {
		++frames;
		float time = Time.realtimeSinceStartup;
		// Real time ignores timeScale, so windows span over one real second even when paused.
		if (time > lastInterval + updateInterval) {
			float fps = (float)(frames / (time - lastInterval));
			// The clamp keeps the division finite; for example, 50 frames over 1.25 s gives 40 FPS
			// and 25.0ms.
			float ms = 1000.0f / Mathf.Max(fps, 0.00001f);
			fps_content = ms.ToString ("f1") + "ms " + fps.ToString ("f2") + "FPS";
			frames = 0;
			lastInterval = time;
		}
	}
	
	public void Main () {
	
	}
}
