/*
 * Drives the character creation screen. Activation registers the create button and shows the
 * default hero model with its description. Creating adds a player with the typed name, saves the
 * game data, and swaps this panel for the loading panel. The static instance is how the button
 * scripts reach the panel.
 */
using UnityEngine;
using Schemas;

public class CreateCharacterPanel : JoyPanelBase
{

    public static CreateCharacterPanel instance;
    /// <summary>
    /// Sex code passed to addPlayer; it stays 2 in this class, so initPanel always shows the model
    /// from selectWoman.
    /// </summary>
    private int mIsex = 2;
    private string mSname = string.Empty;

    // Use this for initialization
    void Start()
    {
    }

    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        onUpdate();
    }

    public override void activePanel()
    {
        base.activePanel();
        resizeOptions(1);
        // Registers the create button in option group 0, the single group made by
        // resizeOptions(1).
        all_options[0].Add(transform.Find("Panel/CreateButton"));
        initPanel();
    }

    public void closePanel()
    {
        UIManager.getInstance().activePanel("StartGamePanel", true, false, false, false);
        UIManager.getInstance().activePanel("CreateCharacterPanel", false, false, false, false);
    }

    private void initPanel()
    {
        if (mIsex == 1)
        {
        }
        else if (mIsex == 2)
        {
            selectWoman();
        }
    }

    public void selectMan()
    {
    }

    public void selectWoman()
    {
        // DestroyImmediate removes the old model at once, so it does not linger in the container
        // until the frame ends.
        if (transform.Find("Panel/Model/PlayerContainer").childCount > 0)
            DestroyImmediate(transform.Find("Panel/Model/PlayerContainer").GetChild(0).gameObject);

        HeroConfigHeros hero = HeroConfigData.getInstance().getHeroById(101);

        // The model is loaded by name, and the callback parents it under the container, scales it
        // by 160 and centres it.
        ResourceHelper.Instantiate("player/" + hero.Model, "player/" + hero.Model, delegate(string name, Object res)
        {
            GameObject go = Instantiate(res) as GameObject;
            go.transform.name = "player";
            go.transform.parent = transform.Find("Panel/Model/PlayerContainer");
            go.transform.localScale = new Vector3(160, 160, 160);
            go.transform.localPosition = Vector3.zero;
        }
        , false, true, true);

        setChildLabelText("Panel/RoleInfo/Descript/Value", hero.Info);
    }

    public void randomName()
    {
    }

    public void createCharacter()
    {
        // The name is read when the character is created, not when inputSubmit runs.
        mSname = transform.Find("Panel/Input").GetComponent<UIInput>().value;
        initHero();
        UIManager.getInstance().activePanel("LoadingPanel", true, false, false, false);
        UIManager.getInstance().activePanel("CreateCharacterPanel", false, false, false, false);
    }

    public void back()
    {
    }

    public void inputSubmit()
    {
        if (transform.Find("Panel/Input").GetComponent<UIInput>().value != string.Empty)
        {
            transform.Find("Panel/CreateButton").GetComponent<UIButton>().isEnabled = true;
        }
    }

    public void initHero()
    {
        GamePlayerManager.getInstance().addPlayer(mIsex, mSname);
        GameDataManager.getInstance().Save();
    }

}
