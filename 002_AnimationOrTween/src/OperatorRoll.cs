/*
 * A tutorial step that completes once the player object carries an enabled AnimatorFSMRollState
 * component, instead of comparing state names. Check does nothing while there is no
 * PlayerController instance.
 */
using UnityEngine;
using Schemas;
public class OperatorRoll : GuideOperator
{
    public OperatorRoll(GuidePanel panel, TutorialConfigTalkFrame data)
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
            AnimatorFSMRollState rs = PlayerController.instance.transform.GetComponent<AnimatorFSMRollState>();
            if (null != rs && rs.enabled)
            {
                done();
            }
        }
    }
}
