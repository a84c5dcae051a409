/*
 * Runs the pause menu. Opening it plays a sound, pauses the game, collects every active child of
 * ButtonGrid as a selectable option, and lights the package-centre icon when sign-in or a week
 * card can be claimed. Closing restores Game.timeScale and saves game data.
 */
using UnityEngine;


public class NavigatorPanel : RoleInfoPanel
{
	public static NavigatorPanel instance;
	
	protected float start_time;

	// Use this for initialization
	void Start () {
        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
        if(boxCollider != null)
        {
            // DestroyImmediate removes the collider at once rather than at the end of the frame.
            DestroyImmediate(boxCollider);
        }
	}
	
	// Update is called once per frame
	void Update () {
		base.onUpdate ();
        HelpPanelControl.instance.HelpSkip(transform.name);
    }
	
	public static void closePanel(){
		UIManager.getInstance().activePanel("NavigatorPanel", false, false, false, false);

        GameDataManager.getInstance().Save();
    }
	
	public static void openPanel(){
		// Paused here too: activePanel pauses only when the menu is made, not when it is opened
		// again while open.
		UIManager.getInstance().activePanel("NavigatorPanel");
		Time.timeScale = 0f;
	}

	void Awake() {
		instance = this;
	}
	
	public override void activePanel() {
        mCloseScript = "NavigatorPanelAction";
		base.activePanel();
		SoundManager.getInstance().play("openUI");
		
		resizeOptions(1);
		
		// Inactive buttons are skipped, so the option order follows the active children in
		// hierarchy order.
		for (int i = 0; i < this.transform.Find("ButtonGrid").childCount; ++i) {
			if (this.transform.Find("ButtonGrid").GetChild(i).gameObject.activeSelf) {
				all_options[0].Add(this.transform.Find("ButtonGrid").GetChild(i));
			}
		}
		
		start_time = Time.realtimeSinceStartup;
		
		Time.timeScale = 0f;
        transform.Find("ButtonGrid/8_PackageCenterButton/Icon").gameObject.SetActive(SignInPanel.checkCanSignIn() || WeekCardPanel.checkCanRecieveWeekCard());
	}
	
	public override void deactivePanel() {
		base.deactivePanel();
		SoundManager.getInstance().play("closeUI");
		Time.timeScale = Game.timeScale;
	}
	
	public void close() {
		NavigatorPanel.closePanel();
	}
}
