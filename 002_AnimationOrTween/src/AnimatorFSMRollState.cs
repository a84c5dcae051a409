/*
 * Rolls the character in its facing direction at RollSpeed until RollTime has passed. Both values
 * are read from ParamConfig every frame, and operator input is ignored during the roll. Afterwards
 * input can claim the next state; otherwise the pad's y below -0.35 leads to squat, anything else
 * to stand. enter faces the character toward pad x.
 */
using UnityEngine;

public class AnimatorFSMRollState : AnimatorFSMState
{
	public static string STATE_NAME = "roll";
	
	private static string FLAG_NAME = "roll";
	
	private float duration_time;
	
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		// The test uses <=, so movement continues for the frame in which the accumulated time
		// first passes RollTime.
		if (duration_time <= ParamConfig.getInstance().getParamValue("RollTime")) {
			duration_time += Time.smoothDeltaTime;
			processTranslateAtSpeed(this_fsm.cntl.left ? -ParamConfig.getInstance().getParamValue("RollSpeed") : ParamConfig.getInstance().getParamValue("RollSpeed"));
		} else {
			if (processOperator()) {
				return;
			}
			if (RocketPad.getInstance().axis.y < -0.35f) {
				this_fsm.change(AnimatorFSMSquatState.STATE_NAME);
			} else {
				this_fsm.change(AnimatorFSMStandState.STATE_NAME);
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		duration_time = 0f;
		operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		if (RocketPad.getInstance().axis.x < 0 && !this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		} else if (RocketPad.getInstance().axis.x > 0 && this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		this_fsm.board.add<float>("speed_y", 0);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}
}
