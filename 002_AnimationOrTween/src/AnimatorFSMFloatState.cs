/*
 * Launched float, such as being knocked away. enter reads speed, gravity and angle from the board
 * and splits the speed into x and y. Update moves the character until it lands, then stops, shows
 * the "down" pose and schedules climb one second later, which returns to stand. running halts
 * motion after landing, and exit cancels any pending climb so it cannot change state after
 * leaving.
 */
using UnityEngine;

public class AnimatorFSMFloatState : AnimatorFSMState
{
    public static string STATE_NAME = "float";
    public static string FLAG_NAME = "float";
    public static string DOWN_FLAG_NAME = "down";
	protected float float_speed_x;
	protected float float_speed_y;
	protected float float_g;

     protected bool running;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Called by Invoke one second after landing. It clears the down pose before standing.
    /// </summary>
    void climb()
    {
        this_fsm.cntl.animator.SetBool(DOWN_FLAG_NAME, false);
		this_fsm.change(AnimatorFSMStandState.STATE_NAME);
    }

    // Update is called once per frame
    void Update ()
	{
        // False after landing, so the body stays put during the down pose.
        if (running == false)
        {
            return;
        }
		processAirTranslate2 (float_speed_x,float_speed_y);

        float_speed_y -= float_g * Time.smoothDeltaTime;

		if (float_speed_y <= 0) {
			if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY) {
                running = false;
                this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x,this_fsm.cntl.baseLandY,0);
                this_fsm.cntl.animator.SetBool(DOWN_FLAG_NAME, true);
                this.Invoke("climb", 1);
			}
		}
	}

	public override void enter (FSM fsm)
	{
		base.enter (fsm);
        running = true;
        // Alternate bounds are used while floating and are switched back to 0 on exit.
        this_fsm.cntl.turnBounds(2);
        float speed = this_fsm.board.get<float> ("float_speed");
		float_g =  this_fsm.board.get<float> ("float_g");
		float angle = this_fsm.board.get<float> ("float_angle");

		// The angle is in degrees. Speed 10 at 30° gives x ≈ 8.66 and y = 5.
		float_speed_x = speed * Mathf.Cos(Mathf.Deg2Rad * angle);
		float_speed_y = speed * Mathf.Sin(Mathf.Deg2Rad * angle);
        
        this_fsm.cntl.animator.SetLayerWeight(3, 1);
        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);

    }

    public override void exit (FSM fsm)
	{
		base.exit (fsm);
        running = false;
        this.CancelInvoke("climb");
        this_fsm.cntl.animator.SetBool(DOWN_FLAG_NAME, false);
        this_fsm.cntl.turnBounds(0);
        this_fsm.cntl.animator.SetLayerWeight(3, 0);
        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
    }
}
