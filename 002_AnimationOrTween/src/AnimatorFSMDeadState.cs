/*
 * Death sequence. enter grays the main camera, hides and disables the weapon, raises the die
 * animation on layer 3 and slows time to 0.25. It also spawns a "lie_effect" object under the
 * character. Update moves the body vertically under gravity. Four real seconds after entry, once
 * the body is at or below baseLandY, it opens RoleDeadPanel and freezes time. exit undoes every
 * one of these changes.
 */
using UnityEngine;

public class AnimatorFSMDeadState : AnimatorFSMState
{
    public static string STATE_NAME = "Dead";
    public static string FLAG_NAME = "die";
	protected float start_time;
	
	/// <summary>
	/// Not set in enter, so the body moves with whatever value it holds and then loses speed to
	/// gravity.
	/// </summary>
	protected float float_speed_y;
	protected float float_g;

    private UpdateWeapon weapon;


    // Use this for initialization
    void Start()
	{
    }
	
	// Update is called once per frame
	void Update ()
	{
		processAirTranslate2 (0,float_speed_y);

		float_speed_y -= float_g * Time.smoothDeltaTime;

		// Real time is used because time is slowed. Zeroing start_time and freezing timeScale make
		// the panel open only once.
		if (start_time != 0 && Time.timeScale > 0 && Time.realtimeSinceStartup - start_time >= 4) {
			if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY) {
				UIManager.getInstance().activePanel("RoleDeadPanel",true,false,false,false);
				start_time = 0;
				Time.timeScale = 0;
				return;
			}
		}
	}

	public override void enter (FSM fsm)
	{
		base.enter (fsm);
        if (Camera.main.GetComponent<GrayscaleEffect>() != null)
        {
            Camera.main.GetComponent<GrayscaleEffect>().enabled = true;
        }
        weapon = this_fsm.cntl.cachedTransform.GetComponentInChildren<UpdateWeapon>();
        if (weapon != null)
        {
            weapon.enabled = false;
            weapon.transform.localScale = Vector3.zero;
        }
        
        this_fsm.cntl.animator.SetLayerWeight (3, 1);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, true);
		Time.timeScale = 0.25f;
		float_g = ParamConfig.getInstance ().getParamValue ("GAcSpeed");

		start_time = Time.realtimeSinceStartup;

		// The effect arrives through a callback. It is parented to the character and named
		// "lie_effect" so that exit can find and destroy it.
		ResourceHelper.Instantiate ("effect/1_lie_01", "effect/1_lie_01", delegate(string name, UnityEngine.Object res) {
			GameObject go = ObjPool.Instantiate (res);
			go.transform.parent = this_fsm.cntl.cachedTransform;
			go.transform.localScale = (res as GameObject).transform.localScale;
			go.transform.localPosition = Vector3.zero;
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.name = "lie_effect";
		}, false, true, true);
	}
	
	public override void exit (FSM fsm)
	{
        base.exit (fsm);
        if (Camera.main.GetComponent<GrayscaleEffect>() != null)
        {
            Camera.main.GetComponent<GrayscaleEffect>().enabled = false;
        }
        this_fsm.cntl.animator.SetLayerWeight(3, 0);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, false);
		// Restores Game.timeScale rather than 1, undoing both the 0.25 slow-down and the freeze.
		Time.timeScale = Game.timeScale;
		Transform t = this_fsm.cntl.cachedTransform.Find("lie_effect");
		if(t != null)
		{
			GameObject.Destroy(t.gameObject);
		}
		// The weapon was scaled to zero on entry and is brought back to its stored size.
		if (weapon != null) {
			weapon.transform.localScale = weapon.size;
			weapon.enabled = true;
		}
	}

}
