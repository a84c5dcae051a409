/*
 * Idle state, named "ready". Update does nothing during a scene change, a time scale of zero, or
 * an open NPC or talk panel. At zero HP or below it changes to dead, and opposite pad input past
 * 0.5 turns around. enter resets the air bookkeeping and animator layers. Coming from run above
 * MoveToStopAtSpeed, it starts a slide coroutine that blocks input until stopped. Near an NPC,
 * only run, jump and turn may follow.
 */
using UnityEngine;
using System.Collections;

public class AnimatorFSMStandState : AnimatorFSMState
{
	public static string STATE_NAME = "ready";
	protected float stop_speed;
	
	
	void Start () {
		canReEnter = true;
	}
	// Update is called once per frame
	void Update () {
		if (ChangeSceneAction.instance != null) {
			return;
		}
		if (Time.timeScale == 0 || NpcPanel.instance != null || TalkPanel.instance != null) {
			return;
		}
		if (this_fsm.cntl.attr.curHp <= 0) {
			this_fsm.change(AnimatorFSMDeadState.STATE_NAME);
			return;
		}
		if (canProcessInput) {
			if (this_fsm.cntl.left && RocketPad.getInstance().axis.x > 0.5f) {
				// stop_speed hands the remaining slide speed to the turn state.
				this_fsm.board.add<float>("move_speed", stop_speed);
				this_fsm.change(AnimatorFSMTurnState.STATE_NAME);
			} else if (!this_fsm.cntl.left && RocketPad.getInstance().axis.x < -0.5f) {
				this_fsm.board.add<float>("move_speed", stop_speed);
				this_fsm.change(AnimatorFSMTurnState.STATE_NAME);
			} else {
				processOperator();
			}
		}
	}
	
	/// <summary>
	/// Each frame speed drops by StopAcSpeed times the step, for example 5 to 4.6 at 20 and 0.02 s,
	/// until 0.1 or less. The original facing is then restored if it changed.
	/// </summary>
	protected IEnumerator actionMoveToStand() {
		canProcessInput = false;
		float speed = Mathf.Abs(this_fsm.board.get<float>("speed"));
		bool is_left = this_fsm.cntl.left;
		float speed_det = ParamConfig.getInstance().getParamValue("StopAcSpeed");
		while (speed > 0.1f) {
 			speed -= speed_det * Time.smoothDeltaTime;
			processTranslateAtSpeed(this_fsm.cntl.left ? -speed : speed);
			if (speed <= 0.1f) {
				break;
			}
			stop_speed = speed;
			yield return null;
		}
		if (this_fsm.cntl.left != is_left) {
			this_fsm.cntl.turn();
		}
		canProcessInput = true;
	}
	
	/// <summary>
	/// Holds the climb flag for 0.5 s, then re-enables input.
	/// </summary>
	protected IEnumerator actionFloatToStand() {
		this_fsm.cntl.animator.SetBool("climb", true);
		yield return new WaitForSeconds(0.5f);
		this_fsm.cntl.animator.SetBool("climb", false);
		canProcessInput = true;
	}
	
	protected bool canProcessInput = true;
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		stop_speed = 0;
		operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		this_fsm.cntl.animator.SetBool("squat", false);
		
		this_fsm.cntl.animator.SetBool("ready", true);
		this_fsm.cntl.animator.SetLayerWeight(0, 1f);
		this_fsm.cntl.animator.SetLayerWeight(2, 0f);
		this_fsm.cntl.animator_fsm.hasDoubleJump = false;
		AnimatorFSMAirSkillState.skillCounts.Clear();
		AnimatorFSMJumpState.has_jumped = false;
		canProcessInput = true;
		
		// Only a fast run slides to a stop; any slower or other entry zeroes "speed".
		if (this_fsm.last_state_name == AnimatorFSMRunState.STATE_NAME) {
			if (Mathf.Abs(this_fsm.board.get<float>("speed")) > ParamConfig.getInstance().getParamValue("MoveToStopAtSpeed")) {
				StartCoroutine("actionMoveToStand");
			} else {
				this_fsm.board.add<float>("speed", 0);
				this_fsm.cntl.animator.SetBool("direct_ready", true);
			}
		} else {
			this_fsm.board.add<float>("speed", 0);
		}
		
		// Update runs at once so input and HP are checked on the entry frame.
		Update();
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		// A slide cut short by exit never reaches the coroutine's final line, so input is
		// re-enabled here.
		canProcessInput = true;
		this_fsm.cntl.animator.SetBool("ready", false);
		this_fsm.cntl.animator.SetBool("direct_ready", false);
		StopAllCoroutines();
	}
	
	public override bool canChangeTo (string next_state)
	{
		if (next_state != AnimatorFSMRunState.STATE_NAME && next_state != AnimatorFSMJumpState.STATE_NAME && next_state != "turn" && (this_fsm.cntl as PlayerController).near_npc) {
			return false;
		}
		return true;
	}
}
