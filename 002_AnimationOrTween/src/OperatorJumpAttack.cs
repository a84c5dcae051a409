/*
 * Tutorial step that completes on any air skill state. Unlike OperatorAttack, it does not check a
 * skill ID against the frame's Condition.
 */
using UnityEngine;
using Schemas;
public class OperatorJumpAttack : GuideOperator
{
    public OperatorJumpAttack(GuidePanel panel, TutorialConfigTalkFrame data)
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
            if (PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMAirSkillState.STATE_NAME)
            {
                done();
            }
        }
    }
}
