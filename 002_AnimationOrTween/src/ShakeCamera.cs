/*
 * Shakes Camera.main by random offsets, within a sphere of radius shakeAmount, around the local
 * position captured at enable. After shakeTime seconds it restores that position and deactivates
 * itself. It uses the same prepare-then-enable pattern as PauseAction.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour
{
	public static ShakeCamera instance;
	public float shakeTime = 1f;
	public float shakeAmount = 0.7f;
	
	private Vector3 originalPos;
	private bool inited;
	public float end_ticket;
	
	// Use this for initialization
	void Start () {
	
	}

	void Awake()
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(!inited)
		{
			return;
		}
		// Time.time is scaled, so a slowdown from PauseAction stretches the shake in real time.
		if(Time.time < end_ticket)
		{
			Camera.main.transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
		}
		else
		{
			Camera.main.transform.localPosition = originalPos;
			gameObject.SetActive(false);
		}
	}
	
	public void enable()
	{
		end_ticket = Time.time + shakeTime;
		originalPos = Camera.main.transform.localPosition;
		inited = true;
	}
	
	public static void prepare()
	{
		if(instance == null)
		{
			new GameObject("ShakeCamera").AddComponent<ShakeCamera>();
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
