/*
 * Base for action steps: shows the frame text with the Next button hidden, so the step waits for a
 * subclass Check to call done.
 */
using UnityEngine;
using Schemas;
public class GuideOperator : Guide
{
    public GuideOperator(GuidePanel panel, TutorialConfigTalkFrame data) :
        base(panel, data)
    {

    }

    public override void Start()
    {
        guidePanel.mNextBtn.gameObject.SetActive(false);
        guidePanel.mTalkPanel.gameObject.SetActive(true);
        guidePanel.mOverPanel.gameObject.SetActive(false);
        guidePanel.mContentLab.text = data.Text;
    }
}
