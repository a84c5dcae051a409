/*
 * Completes when the player is in a ground or air skill state and a SpriteManualSequenceAction
 * under the player carries the skill ID named in the frame's Condition.
 */
using UnityEngine;
using Schemas;
public class OperatorAttack : GuideOperator
{
    public OperatorAttack(GuidePanel panel, TutorialConfigTalkFrame data)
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
            if (PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMSkillState.STATE_NAME ||
                PlayerController.instance.animator_fsm.current_state_name == AnimatorFSMAirSkillState.STATE_NAME)
            {
                SpriteManualSequenceAction[] actions = PlayerController.instance.GetComponentsInChildren<SpriteManualSequenceAction>();
                for (int i = 0; i < actions.Length; i++)
                {
                    // Condition must hold an integer, since int.Parse throws on other text; once
                    // done runs, next replaces the current guide, so this Check stops being
                    // polled.
                    if (actions[i].skilld_config_id == int.Parse(data.Condition))
                    {
                        done();
                    }
                }

            }
        }
    }
}
