/*
 * Tutorial step that completes as soon as the player's animator state machine reports the block
 * state; it is checked every frame and skipped while no PlayerController instance exists.
 */
using UnityEngine;
using Schemas;
public class OperatorBlock : GuideOperator
{
    public OperatorBlock(GuidePanel panel, TutorialConfigTalkFrame data)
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
            if (PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMBlockState.STATE_NAME)
            {
                done();
            }
        }
    }
}
