/*
 * Throws the monster on an arc whose speed and angle come from the board, mirrored for left
 * facing. It switches to stand once it has come down to the land line.
 */
using UnityEngine;
public class MonsterAnimatorFSMJumpState : AnimatorFSMState
{
    public static string STATE_NAME = "jump", FLAG_NAME = "jump";

    public float _g = 9f;

    private float jump_speed_x = 0f;
    private float jump_speed_y = 10f;
    private float jump_angle = 90f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        processAirTranslate(jump_speed_x, jump_speed_y);

        jump_speed_y -= _g * Time.smoothDeltaTime;

        if (jump_speed_y <= 0)
        {

            if (this_fsm.cntl.cachedTransform.localPosition.y <= (this_fsm.cntl.baseLandY))
            {

                // Snaps to the land height, with z set to 0.
                this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, this_fsm.cntl.baseLandY, 0);

                this_fsm.change(MonsterAnimatorFSMStandState.STATE_NAME);
            }
        }
    }

    public override void enter(FSM fsm)
    {
        base.enter(fsm);

        _g = ParamConfig.getInstance().getParamValue("GAcSpeed");
		// The board angle is for a right-facing monster, and facing left mirrors it. For example,
		// 75 becomes 105, so speed 8 gives x about -2.07 and y about 7.73.
		float jump_angle = this_fsm.board.get<float>("float_angle");
        if(this_fsm.cntl.left)
            jump_angle = 180f - jump_angle;

		jump_speed_x = this_fsm.board.get<float>("float_speed") * Mathf.Cos(Mathf.Deg2Rad * jump_angle);
		jump_speed_y = this_fsm.board.get<float>("float_speed") * Mathf.Sin(Mathf.Deg2Rad * jump_angle);

        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);

        // Runs one movement step on the entry frame.
        Update();
    }

    public override void exit(FSM fsm)
    {
        base.exit(fsm);

        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
    }
}
