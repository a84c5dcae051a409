/*
 * Plain tutorial page: shows the talk panel with its Next button and the frame text, hides the end
 * panel, and waits for Next to advance.
 */
using UnityEngine;
using Schemas;
public class GuideNext : Guide
{
    public GuideNext(GuidePanel panel, TutorialConfigTalkFrame data) :
        base(panel, data)
    {
    }

    public override void Start()
    {
        guidePanel.mNextBtn.gameObject.SetActive(true);
        guidePanel.mTalkPanel.gameObject.SetActive(true);
        guidePanel.mOverPanel.gameObject.SetActive(false);
        guidePanel.mContentLab.text = data.Text;
    }
}
