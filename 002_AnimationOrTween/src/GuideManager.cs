/*
 * Lazily created singleton that turns a tutorial talk frame into a Guide. The frame's Type chooses
 * a next-page, end or operator step. For operator steps the frame ID chooses which player action
 * completes the step. The created guide is also kept in the public guide field.
 */
using UnityEngine;
using Schemas;
public class GuideManager
{
    private static GuideManager instance;

    public Guide guide;

    public static GuideManager getInstance()
    {
        if (instance == null)
        {
            instance = new GuideManager();
        }
        return instance;
    }

    public Guide createGuide(GuidePanel panel, TutorialConfigTalkFrame data)
    {
        // An unlisted Type leaves the guide field untouched, so the guide built by the previous
        // call is returned again, or null if none was built.
        switch ((Guide.GuideType)(data.Type))
        {
            case Guide.GuideType.NextPage:
                guide = new GuideNext(panel, data);
                break;

            case Guide.GuideType.Over:
                guide = new GuideOver(panel, data);
                break;

            case Guide.GuideType.Operator:
                guide = createOperator(panel, data);
                break;
            default:
                break;
        }
        return guide;
    }

    private Guide createOperator(GuidePanel panel, TutorialConfigTalkFrame data)
    {
        Guide g = null;

        // These IDs are odd because GuidePanel visits frames 1, 3, 5 and so on; an operator ID
        // with no case falls back to a plain next-page step.
        switch (data.ID)
        {
            case 3:
                g = new OperatorMove(panel, data);
                break;

            case 5:
                g = new OperatorSquat(panel, data);
                break;

            case 7:
                g = new OperatorJump(panel, data);
                break;

            case 9:
                g = new OperatorFly(panel, data);
                break;

            case 11:
                g = new OperatorRoll(panel, data);
                break;

            case 13:
            case 15:
            case 19:
            case 21:
            case 23:
                g = new OperatorAttack(panel, data);
                break;
            case 17:
            case 25:
                g = new OperatorJumpAttack(panel, data);
                break;

            case 27:
                g = new OperatorBlock(panel, data);
                break;

            case 29:
                g = new OperatorAttack(panel, data);
                break;

            case 31:
                g = new OperatorProp(panel, data);
                break;
            default:
                g = new GuideNext(panel, data);
                break;
        }

        return g;
    }
}
