using UnityEngine;

//测试受击浮空
public class TestHurtAndFloatController : MonoBehaviour {
    public BaseController target;
    // Use this for initialization
    void Start()
    {
        target = GetComponent<BaseController>();
    }

    // Update is called once per frame
    void Update()
    {
        // These are the defaults for the branches below. An angle of 88 is mirrored to 92 when the
        // target faces left.
        float backward_speed = 1f;
        float back_duration = 0.5f;
        float float_speed = 10f;
        float float_g = 20f;
        float angle = 88f;
        bool activeFloat = false;
        bool test = false;

        if (Input.GetKeyDown("u"))
        {
            test = true;
            activeFloat = true;
        }
        else if (Input.GetKeyDown("i"))
        {
            test = true;
            activeFloat = false;
        }

        if (test)
        {
            // While blocking, no state change is made. The board gets a push of 1, signed by
            // facing (positive when not facing left, negative when facing left), a 0.5 s duration
            // and the block_on_hited flag.
            if (target.animator_fsm.current_state_name == AnimatorFSMBlockState.STATE_NAME)
            {
                if (!target.left)
                {
                    target.animator_fsm.board.add<float>("move_backward", backward_speed);
                }
                else
                {
                    target.animator_fsm.board.add<float>("move_backward", -backward_speed);
                }
                target.animator_fsm.board.add<float>("move_backward_duration", back_duration);
                target.animator_fsm.board.add<bool>("block_on_hited", true);
            }
            else if (target.animator_fsm.current_state_name == AnimatorFSMFloatState.STATE_NAME)
            {
                // Only an exact MonsterAnimatorFSMFloatState gets the 0.25 s pause, since the
                // GetType comparison excludes any other float state type.
                if (target.animator_fsm.current().GetType() == typeof(MonsterAnimatorFSMFloatState))
                {
                    (target.animator_fsm.current() as MonsterAnimatorFSMFloatState).pause_end_ticket = Time.time + 0.25f;
                }
            }
            else if (target.animator_fsm.current_state_name == AnimatorFSMJumpState.STATE_NAME || target.animator_fsm.current_state_name == AnimatorFSMFallState.STATE_NAME)
            {
                target.animator_fsm.board.add<float>("float_speed", 8f);
                target.animator_fsm.board.add<float>("float_g", 20f);
                if (!target.left)
                {
                    // The angles 70 when not facing left and 110 when facing left mirror each
                    // other about 90 degrees.
                    target.animator_fsm.board.add<float>("float_angle", 120f - 50f);
                }
                else
                {
                    target.animator_fsm.board.add<float>("float_angle", 110f);
                }
                target.animator_fsm.change(AnimatorFSMFloatState.STATE_NAME);
            }
            else if (activeFloat && target.animator_fsm.current_state_name != AnimatorFSMBlockState.STATE_NAME)
            {
                target.animator_fsm.board.add<float>("float_speed", float_speed);
                target.animator_fsm.board.add<float>("float_g", float_g);
                target.animator_fsm.board.add<float>("float_angle", angle);
                // Facing left mirrors the angle: 88 becomes 180 - 88 = 92.
                if (!target.left)
                {
                    target.animator_fsm.board.add<float>("float_angle", angle);
                }
                else
                {
                    target.animator_fsm.board.add<float>("float_angle", 180f - angle);
                }
                target.animator_fsm.change(AnimatorFSMFloatState.STATE_NAME);
            }
            else if (target.animator_fsm.current_state_name != AnimatorFSMHurtState.STATE_NAME)
            {
                // Plain hits use a backward speed of 0, so the hurt state gets no push but still
                // gets the 0.5 s duration.
                backward_speed = 0;
                if (!target.left)
                {
                    target.animator_fsm.board.add<float>("move_backward", backward_speed);
                }
                else
                {
                    target.animator_fsm.board.add<float>("move_backward", -backward_speed);
                }
                target.animator_fsm.board.add<float>("move_backward_duration", back_duration);
                target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
            }
            else if (target.animator_fsm.current_state_name == AnimatorFSMHurtState.STATE_NAME)
            {
                // Requesting hurt while already hurt calls change with the current name, which
                // refreshes the running hurt state.
                target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
            }
        }
    }
}
