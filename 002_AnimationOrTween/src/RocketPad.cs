using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's pad, whatever drives it: per key the Time.time it went down (0 while up) and the
/// stick, each with its copy from the previous frame.
/// </summary>
public class RocketPad
{
	private static RocketPad instance;

	/// <summary>
	/// The device's hardware pad (StandardJoyStickController) unless a scene says otherwise.
	/// </summary>
	public PadType _padType = PadType.StandardJoy;
	private Vector2 stick = Vector2.zero;
	private Vector2 readAxis = Vector2.zero;
	public Vector2 axis { get { readAxis = stick; return stick; } set { stick = value; } }
	public Vector2 lastAxis = Vector2.zero;

	private Dictionary<string, float> keyTimes = new Dictionary<string, float>();
	private Dictionary<string, float> lastKeyTimes = new Dictionary<string, float>();
	private int frame = -1;

	/// <summary>
	/// The first call of a frame first copies the keys the last frame ended with, and the stick as
	/// it was last read, into the "last" ones, so the writers and readers of one frame all see the
	/// same previous frame and a stick moved between frames (the on-screen stick's drag) is a change.
	/// </summary>
	public static RocketPad getInstance()
	{
		if (instance == null) {
			instance = new RocketPad();
		}
		if (instance.frame != Time.frameCount) {
			instance.frame = Time.frameCount;
			instance.lastAxis = instance.readAxis;
			instance.lastKeyTimes = new Dictionary<string, float>(instance.keyTimes);
		}
		return instance;
	}

	public float getKeyTime(string key)
	{
		float time;
		return keyTimes.TryGetValue(key, out time) ? time : 0;
	}

	public float getLastKeyTime(string key)
	{
		float time;
		return lastKeyTimes.TryGetValue(key, out time) ? time : 0;
	}

	public void updateKeyTime(string key, float time)
	{
		keyTimes[key] = time;
	}

	public void updateLastKeyTime(string key, float time)
	{
		lastKeyTimes[key] = time;
	}

	/// <summary>
	/// True in the frame the key is released.
	/// </summary>
	public bool isKeyUp(string key)
	{
		return getLastKeyTime(key) > 0 && getKeyTime(key) == 0;
	}
}
