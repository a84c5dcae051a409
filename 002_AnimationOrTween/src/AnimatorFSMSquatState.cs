/*
 * Squatting switches cntl to bounds set 1 on enter and back to set 0 on exit. Otherwise it only
 * passes input to processOperator, once already during enter.
 */
using UnityEngine;

public class AnimatorFSMSquatState : AnimatorFSMState
{
	public static string STATE_NAME = "squat";
	
	public static string FLAG_NAME = "squat";
	
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if (processOperator()) {
			return;
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		this_fsm.cntl.turnBounds(1);
		operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		processOperator();
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		this_fsm.cntl.turnBounds(0);
	}
}
