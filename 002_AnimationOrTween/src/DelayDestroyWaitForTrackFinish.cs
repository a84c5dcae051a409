using UnityEngine;

/// <summary>
/// With track_finish_destroy set, pools the object once elem's track action has run and ended; a
/// missing elem pools it at once.
/// </summary>
public class DelayDestroyWaitForTrackFinish : MonoBehaviour
{
	public SpriteElemAction elem;
	public bool track_finish_destroy = false;
	
	protected bool isRunning = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// With the flag set, the object waits until the track action has run and is gone.
		if (elem == null) {
			ObjPool.add(gameObject);
			Destroy (this);
		}
		else {
			if (elem.track_action != null) {
				isRunning = true;
			}

			if (isRunning && track_finish_destroy && elem.track_action == null) {
				ObjPool.add(gameObject);
				Destroy (this);
			}
		}
	}
}
