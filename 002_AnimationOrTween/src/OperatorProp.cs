/*
 * A tutorial step that completes once the player's animator state machine reports the prop state.
 * Check does nothing while there is no PlayerController instance.
 */
using UnityEngine;
using Schemas;
public class OperatorProp : GuideOperator
{
    public OperatorProp(GuidePanel panel, TutorialConfigTalkFrame data)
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
            if (PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMPropState.STATE_NAME)
            {
                done();
            }
        }

    }
}
