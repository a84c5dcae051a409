/*
 * Slows or freezes game time briefly. prepare creates or reactivates the single instance; the
 * caller sets time to a duration and scale, then calls enable. Update checks unscaled real time,
 * so it still runs out at scale 0, and then restores Game.timeScale and deactivates itself.
 */
using UnityEngine;

public class PauseAction : MonoBehaviour {
	public static PauseAction instance;
	public float time;
	public float scale;
	protected bool inited;
	
	// Use this for initialization
	void Start () {
	
	}

	void Awake()
	{
		instance = this;
	}
	void OnDestroy()
	{
		Time.timeScale = Game.timeScale;
	}
	
	void Update () {
		if(!inited)
		{
			return;
		}
		if(time <= Time.realtimeSinceStartup)
		{
			Time.timeScale = Game.timeScale;
			gameObject.SetActive(false);
		}
	}
	
	public void enable()
	{
		Time.timeScale = scale;
		// time is turned from a duration into a deadline here, so it must be set again before each
		// enable.
		time = Time.realtimeSinceStartup + time;
		inited = true;
	}
	
	public static void prepare()
	{
		if(instance == null)
		{
			new GameObject("Pause").AddComponent<PauseAction>();
		}
		else if(!instance.gameObject.activeSelf)
		{
			instance.gameObject.SetActive(true);
		}
	}
	
	public static bool canPrepare()
	{
		if(instance == null || !instance.gameObject.activeSelf)
		{
			return true;
		}
		return false;
	}
}
