/*
 * Second jump. enter marks hasDoubleJump, takes horizontal speed from the stick times MoveSpeed
 * and vertical speed from SecondJumpSpeed. Update clears the jump_2 flag once layer 2 has reached
 * that animation, then moves the character and applies gravity. It hands over to fall when
 * vertical speed reaches zero. While still rising it probes for an edge collider above and lowers
 * the ceiling top_local_y, so the character's top stays below it.
 */
using UnityEngine;

public class AnimatorFSMDoubleJumpState : AnimatorFSMState
{

	public static string STATE_NAME = "doublejump";
	public static string FLAG_NAME = "jump_2";
	private float jump_speed_y = 10;
	private float jump_speed_x;
	private float max_jump_speed_x;
	private float jump_angle = 90;
	public float _g = 9;
	/// <summary>
	/// Reset to 99 on each entry and only lowered as edges are found above.
	/// </summary>
	private float top_local_y = 99;
	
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

        string layer_name = this_fsm.cntl.animator.GetLayerName(2);
		AnimatorStateInfo info = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(2);
		// The flag is dropped once the animator is in State_jump_2 so the jump animation does not
		// fire again.
		if (this_fsm.cntl.animator.GetBool (FLAG_NAME) == true && info.IsName (layer_name + ".State_jump_2")) {
			this_fsm.cntl.animator.SetBool (FLAG_NAME,false);
		}
		jump_speed_x = processAirTranslate (jump_speed_x,jump_speed_y,max_jump_speed_x);
		
		// Hitting the ceiling zeroes vertical speed, so the check below switches to fall in the
		// same frame.
		if (this_fsm.cntl.cachedTransform.localPosition.y >= top_local_y) {
			this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x,top_local_y,this_fsm.cntl.cachedTransform.localPosition.z);
			jump_speed_y = 0;
		}else
		{
			jump_speed_y -= _g * Time.smoothDeltaTime;
		}
		if (jump_speed_y <= 0) {
			this_fsm.change(AnimatorFSMFallState.STATE_NAME);
		}else
		{
			Vector2 answerEdge = Vector2.zero;
			Vector3 worldPositionOfSelf = this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition);
			EdgeColliderInfo upupEdgeInfo = SceneCore.instance.checkEdgeColliderInfoUpon(worldPositionOfSelf, out answerEdge);
			if (upupEdgeInfo != null)
			{
				worldPositionOfSelf.y = answerEdge.y;
				Vector3 localPositionOfTheDoor = this_fsm.cntl.transform.parent.InverseTransformPoint(worldPositionOfSelf);
				// The ceiling is the edge minus the character's height. An edge at local y 5 with
				// a bounds height of 1.2 gives 3.8, kept only if it is lower than the current
				// ceiling.
				if(top_local_y > localPositionOfTheDoor.y - this_fsm.cntl.bounds.size.y)
				{//判定门的位置在头上
					top_local_y = localPositionOfTheDoor.y - this_fsm.cntl.bounds.size.y;
				}
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		operate_status = OperatorConfigData.getInstance ().getRockStatusByName (STATE_NAME);
		top_local_y = 99;
		this_fsm.cntl.animator_fsm.hasDoubleJump = true;
		max_jump_speed_x = ParamConfig.getInstance ().getParamValue ("AirTopSpeed");
		jump_speed_x = ParamConfig.getInstance ().getParamValue ("MoveSpeed") * RocketPad.getInstance().axis.x;
		jump_speed_y = ParamConfig.getInstance ().getParamValue ("SecondJumpSpeed");
		_g = ParamConfig.getInstance ().getParamValue ("GAcSpeed");
		this_fsm.cntl.animator.SetLayerWeight (2, 1);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, true);

        // Faces the character the way the stick launched it.
        if(jump_speed_x < 0 && this_fsm.cntl.left == false)
        {
            this_fsm.cntl.turn();
        }
        else if(jump_speed_x > 0&& this_fsm.cntl.left == true)
        {
            this_fsm.cntl.turn();
        }


	}
	
	/// <summary>
	/// Speeds go onto the board for the state that follows, usually fall.
	/// </summary>
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
        this_fsm.board.add<float>("speed", jump_speed_x);
        this_fsm.board.add<float>("speed_y", jump_speed_y);
		this_fsm.cntl.animator.SetLayerWeight (2, 0);
		this_fsm.cntl.animator.SetBool (FLAG_NAME, false);
	}
	
}
