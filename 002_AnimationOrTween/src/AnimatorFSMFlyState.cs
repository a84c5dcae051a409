/*
 * Flight. It starts with an upward speed from FlySpeed, uses its own gravity FlyGAcSpeed, and
 * takes horizontal speed from the board. After the apex it changes to fast fall when it is near
 * the ground or once fly_time reaches FlyTime. canChangeTo refuses a double jump if one was
 * already used.
 */
using UnityEngine;

public class AnimatorFSMFlyState : AnimatorFSMState
{

	public static string STATE_NAME = "fly";
	public static string FLAG_NAME = "fly";
	private float jump_speed_y = 10;
	private float jump_speed_x;
	private float max_jump_speed_x;
	public float _g = 4;
	/// <summary>
	/// Accumulates only on frames not consumed by processOperator and is reset in exit.
	/// </summary>
	private float fly_time;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (processOperator())
        {
            return;
        }

		// Counted with scaled deltaTime, so slowed time also stretches the flight.
		fly_time += Time.deltaTime;

		jump_speed_x = processFlyTranslate (jump_speed_x,jump_speed_y,max_jump_speed_x);
		
		jump_speed_y -= _g * Time.smoothDeltaTime;
		if (jump_speed_y <= 0) {
			// Checked only while descending. Either being within FastFallLimitHeight of the ground
			// or running out of flight time ends flying.
			if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY + ParamConfig.getInstance ().getParamValue ("FastFallLimitHeight") || fly_time >= ParamConfig.getInstance ().getParamValue ("FlyTime")) {
				this_fsm.change(AnimatorFSMFastFallState.STATE_NAME);
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		operate_status = OperatorConfigData.getInstance ().getRockStatusByName (STATE_NAME);
		jump_speed_y = ParamConfig.getInstance ().getParamValue ("FlySpeed");
		max_jump_speed_x = ParamConfig.getInstance ().getParamValue ("AirTopSpeed");
		jump_speed_x = this_fsm.board.get<float> ("speed");
		_g = ParamConfig.getInstance ().getParamValue ("FlyGAcSpeed");
		this_fsm.cntl.animator.SetLayerWeight (2, 1);
		// Clears "fall" so a flag left by an earlier airborne state does not override the fly
		// animation.
		this_fsm.cntl.animator.SetBool ("fall", false);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, true);
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		fly_time = 0;
		this_fsm.board.add<float> ("speed",jump_speed_x);
		this_fsm.board.add<float> ("speed_y",jump_speed_y);
		this_fsm.cntl.animator.SetLayerWeight (2, 0);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, false);
	}

	public override bool canChangeTo(string next_state)
	{
		// A stored double jump blocks another jump from flight, just as from falling.
		if (next_state == AnimatorFSMDoubleJumpState.STATE_NAME && this_fsm.hasDoubleJump) {
			return false;
		}
		return true;
	}


	
}
