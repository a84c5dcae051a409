/*
 * Runs the settings screen: toggles for music and sound effects, a pad guide view and a quit
 * entry. activePanel registers the four buttons as one option group and syncs the Select markers
 * from gameData. Each toggle flips its gameData flag between 1 and 0, updates the marker and
 * saves. While NibiruGuide is showing, Update skips normal navigation and closes the panel when
 * atk, prop or select is released. Game time is paused while the panel is open.
 */
using UnityEngine;

public class SystemSettingPanel : RoleInfoPanel
{
    public static SystemSettingPanel instance;


	// Use this for initialization
	void Start () {
	   
	}

    void Awake()
    {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () 
    {	
        // While the guide is showing, the usual navigation step is skipped and any of the three
        // key releases closes the whole panel.
        if (transform.Find("NibiruGuide").gameObject.activeSelf)
        {
			if (RocketPad.getInstance().isKeyUp("atk") || RocketPad.getInstance().isKeyUp("prop") || RocketPad.getInstance().isKeyUp("select"))
			{
				close();
			}	
		}
		else
		{
			onUpdate();
		}
		HelpPanelControl.instance.HelpSkip(this.transform.name);
    }

	public override void activePanel()
	{
		mCloseScript = "SystemSettingPanelAction";
        base.activePanel();
		SoundManager.getInstance().play("openUI");
		// One group, navigated in the order Music, SoundEffect, PadTips, QuitGame.
		resizeOptions(1);
		all_options[0].Add(transform.Find("Panel/MusicBtn"));
		all_options[0].Add(transform.Find("Panel/SoundEffectBtn"));
		all_options[0].Add(transform.Find("Panel/PadTipsBtn"));
		all_options[0].Add(transform.Find("Panel/QuitGameBtn"));
		initPanel();
        Time.timeScale = 0f;
	}

	public override void deactivePanel()
	{
		base.deactivePanel();
        Time.timeScale = Game.timeScale;
	}

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("SystemSettingPanel", false, false, false, false);
    }

    public static void openPanel()
    {
        UIManager.getInstance().activePanel("SystemSettingPanel", true, false, false, false);
    }

	private void initPanel()
	{
		// Values other than 0 or 1 leave the marker as the prefab has it.
		if (GameDataManager.getInstance().gameData.music == 1)
		{
            transform.Find("Panel/MusicBtn/Select").gameObject.SetActive(true);
		}
		else if (GameDataManager.getInstance().gameData.music == 0)
		{
            transform.Find("Panel/MusicBtn/Select").gameObject.SetActive(false);
		}

		if (GameDataManager.getInstance().gameData.soundEffect == 1)
		{
            transform.Find("Panel/SoundEffectBtn/Select").gameObject.SetActive(true);
		}
		else if (GameDataManager.getInstance().gameData.soundEffect == 0)
		{
            transform.Find("Panel/SoundEffectBtn/Select").gameObject.SetActive(false);
		}
	}

    public void MusicSetting()
    {
        // Music toggles between 1 with volume 1.0 and 0 with volume 0.0. Any other stored value
        // changes nothing, but the sound still plays and data is still saved.
        if (GameDataManager.getInstance().gameData.music == 1)
        {
            GameDataManager.getInstance().gameData.music = 0;
            transform.Find("Panel/MusicBtn/Select").gameObject.SetActive(false);
            MusicManager.getInstance().setVolume(0.0f);
        }
        else if (GameDataManager.getInstance().gameData.music == 0)
        {
            GameDataManager.getInstance().gameData.music = 1;
            transform.Find("Panel/MusicBtn/Select").gameObject.SetActive(true);
            MusicManager.getInstance().setVolume(1.0f);
        }

        SoundManager.getInstance().play("equip");
        GameDataManager.getInstance().Save();
    }


    public void PadTips()
    {
        // Swaps the button panel for the guide; Update then waits for a key release to close.
        transform.Find("Panel").gameObject.SetActive(false);
        transform.Find("NibiruGuide").gameObject.SetActive(true);
    }
    public void QuitGame()
    {
		// Settings are closed before QuitGamePanel opens, and NavigatorPanel is not reopened on
		// this path.
		SoundManager.getInstance().play("equip");
        closePanel();
        UIManager.getInstance().activePanel("QuitGamePanel", true, false, false, false);
    }
    public void SoundEffectSetting()
    {
        // Only the flag and the marker change here; the new value is saved right after.
        if (GameDataManager.getInstance().gameData.soundEffect == 1)
        {
            GameDataManager.getInstance().gameData.soundEffect = 0;
            transform.Find("Panel/SoundEffectBtn/Select").gameObject.SetActive(false);
        }
        else if (GameDataManager.getInstance().gameData.soundEffect == 0)
        {
            GameDataManager.getInstance().gameData.soundEffect = 1;
			transform.Find("Panel/SoundEffectBtn/Select").gameObject.SetActive(true);
        }

        SoundManager.getInstance().play("equip");
        GameDataManager.getInstance().Save();
    }

    /// <summary>
    /// Closes first, then reopens NavigatorPanel.
    /// </summary>
    public void close()
    {
		closePanel();
        NavigatorPanel.openPanel();
    }

}
