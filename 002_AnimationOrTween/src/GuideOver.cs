/*
 * Final tutorial step: swaps the talk panel for the end question and resets its two buttons so No
 * starts hovered and slightly enlarged. This makes No the default answer when GuidePanel.Update
 * reads the attack key.
 */
using UnityEngine;
using Schemas;
public class GuideOver : Guide
{
    public GuideOver(GuidePanel panel, TutorialConfigTalkFrame data) :
        base(panel, data)
    {

    }

    public override void Start()
    {
        guidePanel.mTalkPanel.gameObject.SetActive(false);
        guidePanel.mOverPanel.gameObject.SetActive(true);

        Transform yesBtn = guidePanel.transform.Find("OverPanel/BtnPanel/YesButton");
        yesBtn.localScale = Vector3.one;
        yesBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);

        Transform noBtn = guidePanel.transform.Find("OverPanel/BtnPanel/NoButton");
        noBtn.localScale = Vector3.one * 1.05f;
        noBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
    }
}
