/*
 * Ground contact state on layer 2. enter resets the air bookkeeping (double jump, air skill
 * counts, has_jumped) so a new jump is allowed, clears fall and sets the land flag. Update gives
 * operator input first claim. It then returns to stand once layer 2 is back on its plain State
 * node.
 */
using UnityEngine;

public class AnimatorFSMLandState : AnimatorFSMState
{
	public static string STATE_NAME = "land";
	public static string FLAG_NAME = "land";
	
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if (processOperator()) {
			return;
		}
		if (this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(2).IsName(this_fsm.cntl.animator.GetLayerName(2) + ".State")) {
			this_fsm.change(AnimatorFSMStandState.STATE_NAME);
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		this_fsm.cntl.animator_fsm.hasDoubleJump = false;
		AnimatorFSMAirSkillState.skillCounts.Clear();
		AnimatorFSMJumpState.has_jumped = false;
		
		this_fsm.cntl.animator.SetLayerWeight(2, 1f);
		this_fsm.cntl.animator.SetBool("fall", false);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		this_fsm.cntl.animator.SetLayerWeight(2, 0f);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}
}
