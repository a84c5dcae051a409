/*
 * Base for tutorial steps built from a talk frame: Start sets up the panel, Check is polled every
 * frame, and done moves the panel to its next step.
 */
using UnityEngine;
using Schemas;
public abstract class Guide
{
    public enum GuideType
    {
        NextPage = 1,
        Operator = 2,
        Over = 3,
    }

    protected TutorialConfigTalkFrame data;

    protected GuidePanel guidePanel;

    public Guide(GuidePanel panel, TutorialConfigTalkFrame data)
    {
        guidePanel = panel;
        this.data = data;
    }

    public virtual void Check()
    {
    }

    public virtual void Start()
    {
    }

    protected virtual void done()
    {
        guidePanel.next();
    }

}
