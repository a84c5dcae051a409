/*
 * Ordinary falling, also the base class of AnimatorFSMFastFallState. enter takes both speeds from
 * the board and clamps horizontal speed to AirTopSpeed. Update applies gravity each frame and
 * switches to fast fall once descending within FastFallLimitHeight of baseLandY. canChangeTo
 * refuses another jump after a double jump, and refuses an air skill whose per-skill use count has
 * hit its configured limit.
 */
using UnityEngine;

public class AnimatorFSMFallState : AnimatorFSMState
{
	public static string STATE_NAME = "fall";
	public static string FLAG_NAME = "fall";
	/// <summary>
	/// Protected so the fast-fall subclass keeps integrating the same speeds.
	/// </summary>
	protected float jump_speed_y = 10;
	protected float jump_speed_x;
	protected float max_jump_speed_x;
	public float _g = 9;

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
			if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY + ParamConfig.getInstance ().getParamValue ("FastFallLimitHeight")) {
				this_fsm.change(AnimatorFSMFastFallState.STATE_NAME);
				return;
			}
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		operate_status = OperatorConfigData.getInstance ().getRockStatusByName (STATE_NAME);

        jump_speed_x =  this_fsm.board.get<float>("speed");
        _g = ParamConfig.getInstance().getParamValue("GAcSpeed");
        jump_speed_y = this_fsm.board.get<float>("speed_y");
		max_jump_speed_x = ParamConfig.getInstance ().getParamValue ("AirTopSpeed");
		// Clamps to ±AirTopSpeed. For example, speed -7 with a top speed of 5 becomes -5.
		if (jump_speed_x < 0 && jump_speed_x < -max_jump_speed_x) {
			jump_speed_x = -max_jump_speed_x;
		}else if (jump_speed_x > 0 && jump_speed_x > max_jump_speed_x) {
			jump_speed_x = max_jump_speed_x;
		}

        this_fsm.cntl.animator.SetLayerWeight(2, 1);
        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
        // Runs the operator check once right away, so input held at the moment of entry takes
        // effect without waiting a frame.
        processOperator();
    }
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		this_fsm.board.add<float> ("speed",jump_speed_x);
		this_fsm.board.add<float> ("speed_y",jump_speed_y);
        this_fsm.cntl.animator.SetLayerWeight(2, 0);
        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}

    public override bool canChangeTo(string next_state)
    {
        if (next_state == AnimatorFSMJumpState.STATE_NAME && this_fsm.hasDoubleJump)
        {
            return false;
        }

		if (next_state == AnimatorFSMAirSkillState.STATE_NAME) {
			string param = this_fsm.board.get<string> ("param");
			// The limit is read using the skill id string as the parameter name, as
			// AnimatorFSMAirSkillState does. The count uses int.Parse, so param must be numeric
			// here. A limit of 0 or less means no limit.
			int limitValue = (int)ParamConfig.getInstance().getParamValue(param);
			if (limitValue > 0) {
				int count = 0;
				AnimatorFSMAirSkillState.skillCounts.TryGetValue(int.Parse(param), out count);
				if (count >= limitValue) {
					return false;
				}
			}
		}

        return true;
    }


	
}
