/*
 * Hosts the tutorial. Activation caches its child widgets and starts at frame 1. next builds the
 * Guide for the current frame and advances the index by two, and Update polls that guide's Check
 * every frame. While the end panel is shown, Update pauses the game and lets the joystick choose
 * between two answers. Yes restarts the tutorial; No loads scene 1001 and closes the panel.
 */
using UnityEngine;
using Schemas;
public class GuidePanel : JoyPanelBase
{
    public static GuidePanel instance;
    public Transform mOverPanel;
    public Transform mTalkPanel;
    public Transform mNextBtn;
    public UILabel mContentLab;

    /// <summary>
    /// First frame ID; next steps by two from here, so only odd IDs are read.
    /// </summary>
    private  int START_GUIDE_INDEX = 1;


    public int mGuideIndex;
    public Guide mCurGuide;

    private static onFinishCallback onFinish;

    public static void InitGuide()
    {
        activeThisPanel(true);
    }

    public static void activeThisPanel(bool isActive)
    {
        UIManager.getInstance().activePanel("GuidePanel", isActive, false, false, false);
    }

    // Use this for initialization
    public override void activePanel()
    {
        base.activePanel();

        // Set on activation so GuidePanelAction can call back into this panel.
        instance = this;
        resizeOptions(1);
        mOverPanel = transform.Find("OverPanel");
        mTalkPanel = transform.Find("TalkPanel");
        mNextBtn = transform.Find("TalkPanel/NextButton");
        mContentLab = transform.Find("TalkPanel/ContentLabel").GetComponent<UILabel>();

        mGuideIndex = START_GUIDE_INDEX;
        next();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();


    }

    // Update is called once per frame
    void Update()
    {
        if (mCurGuide != null)
        {
            mCurGuide.Check();
        }

        // timeScale is forced to 0 on every frame the question is visible; the Yes and No handlers
        // restore Game.timeScale.
        if (transform.Find("OverPanel").gameObject.activeSelf)
        {
            Time.timeScale = 0f;
            // Pushing the stick up past 0.6 hovers Yes, and pushing it down past -0.6 hovers No;
            // the dead zone in between keeps the current choice.
            if (RocketPad.getInstance().axis.y > 0.6f)
            {
                Transform yesBtn = transform.Find("OverPanel/BtnPanel/YesButton");
                yesBtn.localScale = Vector3.one * 1.05f;
                yesBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);


                Transform noBtn = transform.Find("OverPanel/BtnPanel/NoButton");
                noBtn.localScale = Vector3.one;
                noBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
            }
            else if (RocketPad.getInstance().axis.y < -0.6f)
            {
                Transform yesBtn = transform.Find("OverPanel/BtnPanel/YesButton");
                yesBtn.localScale = Vector3.one;
                yesBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);

                Transform noBtn = transform.Find("OverPanel/BtnPanel/NoButton");
                noBtn.localScale = Vector3.one * 1.05f;
                noBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
            }
            if (RocketPad.getInstance().isKeyUp("atk"))
            {
                // The attack key confirms whichever button is hovered, with anything other than a
                // hovered Yes counting as No; the prop key always answers No.
                if (transform.Find("OverPanel/BtnPanel/YesButton").GetComponent<UIButton>().state ==
                    UIButtonColor.State.Hover)
                {
                    clickYesBtn();
                }
                else
                {
                    clickNoBtn();
                }
            }
            else if (RocketPad.getInstance().isKeyUp("prop"))
            {
                clickNoBtn();
            }
        }

    }

    public void next()
    {
        transform.Find("NibiruGuide").gameObject.SetActive(false);
        TutorialConfigTalkFrame data = TutorialConfigData.getInstance().getGuideById(mGuideIndex);
        // A missing frame ends the sequence quietly, leaving the index and the current guide as
        // they were.
        if (data != null)
        {
            mCurGuide = GuideManager.getInstance().createGuide(this, data);
            mCurGuide.Start();
            mGuideIndex = mGuideIndex + 2;
        }
    }

    public void clickNextBtn()
    {
        next();
    }

    public void clickYesBtn()
    {
        Time.timeScale = Game.timeScale;
        // Yes replays the tutorial from its first frame.
        mGuideIndex = START_GUIDE_INDEX;
        next();
    }

    public void clickNoBtn()
    {
        // Unpauses before loading scene 1001; the question is hidden so that Update, which may still
        // run before the panel is destroyed at the end of the frame, does not pause again.
        Time.timeScale = Game.timeScale;
        mOverPanel.gameObject.SetActive(false);
        ChangeSceneAction changeScene = new GameObject("ChangeSceneAction").AddComponent<ChangeSceneAction>();
        changeScene.next_id = "1001";
        changeScene.cb =
            () =>
            {
                // Callback handed to ChangeSceneAction: it turns the hero when its left flag is
                // set and puts it at local x -12.
                SceneLoader.unprepare("1001");
                if (Game.heroController.left)
                {
                    Game.heroController.turn();
                }
                Game.hero.transform.localPosition = new Vector3(-12, 0, 0);
            };
        GameObject.Find("CameraObject").GetComponent<LockTransform>().enabled = false;
        activeThisPanel(false);
    }
}
