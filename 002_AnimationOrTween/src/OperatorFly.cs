/*
 * Tutorial step that completes as soon as the player's animator state machine reports the fly
 * state; it is checked every frame and skipped while no PlayerController instance exists.
 */
using UnityEngine;
using Schemas;
public class OperatorFly : GuideOperator
{
    public OperatorFly(GuidePanel panel, TutorialConfigTalkFrame data)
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
            if (PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMFlyState.STATE_NAME)
            {
                done();
            }
        }
    }
}
