using UnityEngine;
using Schemas;
/// <summary>
/// The closing question; No starts highlighted and enlarged, so confirming without moving the stick
/// picks No.
/// </summary>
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

        Transform btn_extra = guidePanel.transform.Find("OverPanel/BtnPanel/YesButton");
        btn_extra.localScale = Vector3.one;
        btn_extra.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);

        Transform btn2_extra = guidePanel.transform.Find("OverPanel/BtnPanel/NoButton");
        // The 1.05 scale matches the highlight GuidePanel.Update applies to the chosen button.
        btn2_extra.localScale = Vector3.one * 1.05f;
        btn2_extra.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
    }
}
