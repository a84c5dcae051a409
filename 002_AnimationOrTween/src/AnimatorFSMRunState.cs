/*
 * Ground running driven by pad x. Speed starts at MoveSpeed, grows by MoveAcSpeed per second up to
 * MoveTopSpeed, and takes its sign from the axis. A facing change while already at
 * MoveToStopAtSpeed or faster sends it to stand, which can decelerate from the "speed" left by
 * exit. Teleporting mode, set from outside, ignores input, moves in the facing direction and calls
 * teleporting_cb after 0.5 s. exit resets the teleport fields.
 */
using UnityEngine;

public class AnimatorFSMRunState : AnimatorFSMState
{
	public static string STATE_NAME = "move";
	
	private static string FLAG_NAME = "move";
	private float _ac;
	private float _moveSpeed;
	private float _moveTopSpeed;
	
	protected float moveSpeed;
	
	protected bool last_turn;
	
	public bool teleporting = false;
	public onFinishCallback teleporting_cb;
	public float teleporting_ticket = 0f;
	
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if (teleporting) {
			// Zero means not started; the first teleport frame records the start time.
			if (teleporting_ticket == 0) {
				teleporting_ticket = Time.time;
			}
			// moveSpeed is rebuilt from _moveSpeed each frame, so the AirAcSpeed term adds one
			// step only; _moveSpeed 4, AirAcSpeed 10 and a 0.02 s step give 4.2 to the right.
			moveSpeed = this_fsm.cntl.left ? -_moveSpeed : _moveSpeed;
			moveSpeed += ParamConfig.getInstance().getParamValue("AirAcSpeed") * (this_fsm.cntl.left ? -Time.smoothDeltaTime : Time.smoothDeltaTime);
			Vector3 delta = new Vector3(moveSpeed, 0, 0) * Time.smoothDeltaTime;
			Vector3 new_pos = this_fsm.cntl.cachedTransform.localPosition + delta;
			this_fsm.cntl.updateLand();
			// y is raised to baseLandY after updateLand, so the move never ends below the ground.
			if (new_pos.y < this_fsm.cntl.baseLandY) {
				new_pos.y = this_fsm.cntl.baseLandY;
			}
			this_fsm.cntl.cachedTransform.localPosition = new_pos;
			// From 0.5 s on, the callback runs each frame for as long as teleporting stays true.
			if (Time.time - teleporting_ticket >= 0.5f) {
				teleporting_cb();
			}
		} else {
			if (processOperator()) {
				return;
			}
			// With no horizontal input the frame does nothing, so speed neither moves nor grows.
			if (RocketPad.getInstance().axis.x == 0) {
				return;
			}
			moveSpeed = RocketPad.getInstance().axis.x < 0 ? -_moveSpeed : _moveSpeed;
			// last_turn holds the facing from the previous frame, so the comparison detects a turn
			// made by processTranslateAtSpeed.
			if (last_turn != this_fsm.cntl.left && _moveSpeed >= ParamConfig.getInstance().getParamValue("MoveToStopAtSpeed")) {
				this_fsm.change(AnimatorFSMStandState.STATE_NAME);
			} else {
				processTranslateAtSpeed(moveSpeed);
				last_turn = this_fsm.cntl.left;
				_moveSpeed += _ac * Time.smoothDeltaTime;
				if (_moveSpeed > _moveTopSpeed) {
					_moveSpeed = _moveTopSpeed;
				}
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
        operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		_ac = ParamConfig.getInstance().getParamValue("MoveAcSpeed");
		_moveSpeed = ParamConfig.getInstance().getParamValue("MoveSpeed");
		_moveTopSpeed = ParamConfig.getInstance().getParamValue("MoveTopSpeed");
		last_turn = this_fsm.cntl.left;
		
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
		// Update runs here so the character moves on the entry frame too.
		Update();
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		teleporting_ticket = 0;
		teleporting = false;
		this_fsm.board.add<float>("speed", moveSpeed);
		this_fsm.board.add<float>("speed_y", 0);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}
}
