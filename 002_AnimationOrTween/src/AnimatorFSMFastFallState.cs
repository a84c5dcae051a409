/*
 * Final stretch of a fall near the ground. It reuses FallState's speed fields but with the
 * stronger FastFallGAcSpeed gravity. Once descending at or below baseLandY, it snaps y to the
 * ground with z set to 0 and changes to the land state.
 */
using UnityEngine;

public class AnimatorFSMFastFallState : AnimatorFSMFallState
{
	public static string STATE_NAME = "fastfall";
	public static string FLAG_NAME = "fall";

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        processOperator();
		jump_speed_x = processAirTranslate (jump_speed_x,jump_speed_y,max_jump_speed_x);
		
		jump_speed_y -= _g * Time.smoothDeltaTime;
		if (jump_speed_y <= 0) {
			if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY) {
				this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x,this_fsm.cntl.baseLandY,0);
				this_fsm.change (AnimatorFSMLandState.STATE_NAME);
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		// Neither FallState.enter nor the base enter is called. this_fsm is assigned directly, and
		// the incoming horizontal speed is not clamped here.
		operate_status = OperatorConfigData.getInstance ().getRockStatusByName (STATE_NAME);
		this_fsm = fsm as AnimatorFSM;
		jump_speed_x = this_fsm.board.get<float> ("speed");
		max_jump_speed_x = ParamConfig.getInstance ().getParamValue ("AirTopSpeed");

		this_fsm.cntl.animator.SetLayerWeight (2, 1);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, true);
		jump_speed_y = this_fsm.board.get<float> ("speed_y");
		this_fsm.cntl.animator.SetBool (FLAG_NAME, true);
		_g = ParamConfig.getInstance ().getParamValue ("FastFallGAcSpeed");

	}
	
	public override void exit (FSM fsm)
	{
		// base.exit is FallState.exit, which already stores both speeds and clears layer 2. The
		// writes below repeat those stores.
		base.exit (fsm);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, false);
		this_fsm.board.add<float> ("speed",jump_speed_x);
		this_fsm.board.add<float> ("speed_y",jump_speed_y);
	}
	
	
	
	
	
}
