/*
 * Sits on the tutorial buttons and forwards clicks to GuidePanel.instance by the object's name. On
 * the Next button, releasing the attack key also counts as a click.
 */
using UnityEngine;
using Schemas;
public class GuidePanelAction : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Update runs only while the button is active, so the key works only on pages that show
        // Next.
        if (RocketPad.getInstance().isKeyUp("atk"))
        {
            if (transform.name == "NextButton")
            {
                GuidePanel.instance.clickNextBtn();
            }
        }
    }

    void OnClick()
    {
        switch (transform.name)
        {
            case "NextButton":
                GuidePanel.instance.clickNextBtn();
                break;

            case "YesButton":
                GuidePanel.instance.clickYesBtn();
                break;

            case "NoButton":
                GuidePanel.instance.clickNoBtn();
                break;
            default:
                break;

        }
    }
}
