/*
 * Handles the first jump on animator layer 2. If the static has_jumped is already set, enter
 * switches to the double-jump state instead. Otherwise it takes horizontal speed from the pad x
 * axis times MoveSpeed and vertical speed from FirstJumpSpeed, and turns the character to face its
 * input. Each frame, operator input comes first. Gravity then lowers the vertical speed, and a
 * ceiling found above can lower top_local_y. When vertical speed is no longer positive, the state
 * changes to fall and passes horizontal speed on the board.
 */
using UnityEngine;

public class AnimatorFSMJumpState : AnimatorFSMState
{
	public static string STATE_NAME = "jump";
	public static string JUMP_FLAG = "jump";
	public static string FALL_FLAG = "fall";
	
	protected float jump_speed_y = 10;
    public float _g = 9;

	protected float jump_angle = 90;
	
	protected float jump_speed_x;
	protected float max_jump_speed_x;
	
	/// <summary>
	/// Local y cap for the head; 99 is restored in enter and lowered when a collider is found
	/// overhead.
	/// </summary>
	protected float top_local_y = 99;
	
	/// <summary>
	/// Static, so it is shared by every instance; the land and stand states clear it.
	/// </summary>
	public static bool has_jumped = false;
	
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if (processOperator()) {
			return;
		}
		string layer_name = this_fsm.cntl.animator.GetLayerName(2);
		AnimatorStateInfo info = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(2);
		if (this_fsm.cntl.animator.GetBool(JUMP_FLAG)) {
			// The jump flag is cleared once either jump node is reached, so it only starts the
			// transition.
			if (info.IsName(layer_name + ".State_jump") || info.IsName(layer_name + ".State_jump_2")) {
				this_fsm.cntl.animator.SetBool(JUMP_FLAG, false);
			}
		}
		// The returned value replaces jump_speed_x, so air control carries over between frames.
		jump_speed_x = processAirTranslate(jump_speed_x, jump_speed_y, max_jump_speed_x);
		
		// Reaching the cap clamps y and zeroes vertical speed, so the check just below switches to
		// fall on the same frame.
		if (this_fsm.cntl.cachedTransform.localPosition.y >= top_local_y) {
			this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, top_local_y, this_fsm.cntl.cachedTransform.localPosition.z);
			jump_speed_y = 0;
		} else {
			// For example, speed 10 with _g 9 and a 0.02 s step becomes 9.82.
			jump_speed_y -= _g * Time.smoothDeltaTime;
		}
		if (jump_speed_y <= 0) {
			this_fsm.board.add<float>("speed", jump_speed_x);
			this_fsm.change(AnimatorFSMFallState.STATE_NAME);
		} else {
			Vector2 land_point = Vector2.zero;
			Vector3 hit_test_point = this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition);
			EdgeColliderInfo hit_bottom_edge_collider_info = SceneCore.instance.checkEdgeColliderInfoUpon(hit_test_point, out land_point);
			if (hit_bottom_edge_collider_info != null) {
				hit_test_point.y = land_point.y;
				Vector3 old_pos = this_fsm.cntl.transform.parent.InverseTransformPoint(hit_test_point);
				// The cap is only ever lowered, to collider y minus bounds height; a collider at
				// local y 5 with height 1.5 gives 3.5.
				if (top_local_y > old_pos.y - this_fsm.cntl.bounds.size.y) {
					top_local_y = old_pos.y - this_fsm.cntl.bounds.size.y;
				}
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		if (has_jumped) {
			this_fsm.change(AnimatorFSMDoubleJumpState.STATE_NAME);
		} else {
			has_jumped = true;
			operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
			top_local_y = 99;
			
			max_jump_speed_x = ParamConfig.getInstance().getParamValue("AirTopSpeed");
			// The axis scales the speed, so half tilt gives half of MoveSpeed and its sign sets
			// the direction.
			jump_speed_x = ParamConfig.getInstance().getParamValue("MoveSpeed") * RocketPad.getInstance().axis.x;
			jump_speed_y = ParamConfig.getInstance().getParamValue("FirstJumpSpeed");
			this_fsm.cntl.animator.SetLayerWeight(2, 1f);
			this_fsm.cntl.animator.SetBool(JUMP_FLAG, true);
			   _g = ParamConfig.getInstance().getParamValue("GAcSpeed");
			
			if (jump_speed_x < 0 && !this_fsm.cntl.left) {
				this_fsm.cntl.turn();
			} else if (jump_speed_x > 0 && this_fsm.cntl.left) {
				this_fsm.cntl.turn();
			}
		}
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		this_fsm.board.add<float>("speed", jump_speed_x);
		this_fsm.board.add<float>("speed_y", jump_speed_y);
		this_fsm.cntl.animator.SetBool(JUMP_FLAG, false);
		this_fsm.cntl.animator.SetLayerWeight(2, 0f);
	}
}
