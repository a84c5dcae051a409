/*
 * Tutorial step that completes on the double jump state, not a single jump; it is checked every
 * frame and skipped while no PlayerController instance exists.
 */
using UnityEngine;
using Schemas;
public class OperatorJump : GuideOperator
{
    public OperatorJump(GuidePanel panel, TutorialConfigTalkFrame data)
        : base(panel, data)
    {

    }

    public override void Start()
    {
        base.Start();
    }

    public override void Check()
    {
        if (null != PlayerController.instance)
        {
            if (PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMDoubleJumpState.STATE_NAME)
            {
                done();
            }
        }
    }
}
