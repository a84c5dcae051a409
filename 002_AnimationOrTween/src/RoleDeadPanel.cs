/*
 * A death menu that pauses the game and offers revive, go home and exit to the login scene. While
 * a message or shop panel is open, its per-frame work stops. Otherwise it keeps time paused and
 * rebuilds its selectable options. The time scale is restored on deactivation and on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleDeadPanel : JoyPanelBase
{	
	public static RoleDeadPanel instance;

	// Use this for initialization
	void Start ()
	{
	
	
	}
	void Awake ()
	{	
		instance = this;
	}

	void OnDestroy ()
	{
		Time.timeScale = Game.timeScale;
	}

	void Update ()
	{
		// Returning early leaves input to MessagePanel or ShopPanel, which revive can open, and
		// skips pausing while either one is up.
		if (MessagePanel.instance != null || ShopPanel.instance != null) {
			return;	
		}
		onUpdate ();
		Time.timeScale = 0;
		
		ItemInfo item = GameItemManager.getInstance ().getItem (10330301);
		Transform reviveBtn = transform.Find ("Panel/List/ReviveRoleBtn");


		// The options are rebuilt every frame, so only list children that are active in this frame
		// can be selected.
		all_options [0].Clear ();
		for (int i = 0; i < transform.Find("Panel/List").childCount; i++) {
			if (!transform.Find ("Panel/List").GetChild (i).gameObject.activeSelf) {
				continue;
			}
			all_options [0].Add (transform.Find ("Panel/List").GetChild (i));
		}
	}
	public override void activePanel ()
	{	
		base.activePanel ();
		
		if (MapPanel.instance != null) {
			MapPanel.instance.show (false);
		}

		resizeOptions (1);
		
		for (int i = 0; i < transform.Find("Panel/List").childCount; i++) {
			all_options [0].Add (transform.Find ("Panel/List").GetChild (i));
		}
	}
	public override void deactivePanel ()
	{	
		base.deactivePanel ();

		if (MapPanel.instance != null) {
			MapPanel.instance.show (true);
		}
		Time.timeScale = 1;
	}
	public void exitGame ()
	{
		SoundManager.getInstance ().play ("equip", false);
		ObjPool.unprepare ();
        Application.LoadLevel ("LoginScene");

	}
	
	public void revive ()
	{
		RocketPad.getInstance ().updateKeyTime ("atk", 0);
		RocketPad.getInstance ().updateLastKeyTime ("atk", 0);


		
		//判断是否有复活石,复活石的id:10330301
		ItemInfo item = GameItemManager.getInstance ().getItem (10330301);
		// Without the item, a message is shown whose confirm button opens the shop with
		// from_role_dead set, and the player's state is left unchanged.
		if (item == null) {
			MessagePanel.reset ();
			MessagePanel.title = StringDefine.NOT_REVIVE_ITEM_NEED_BY_TIPS;
			MessagePanel.delegateConfirmButtonClick = delegate {
				ShopPanel.from_role_dead=true;
				UIManager.getInstance ().activePanel ("ShopPanel", true);
			};
			UIManager.getInstance ().activePanel ("MessagePanel", true, true);
			return;
		}
		SoundManager.getInstance ().play ("equip", false);



		PlayerInfo player = GamePlayerManager.getInstance ().CurPlayer;
		// Stats are refilled before the controller revives. The item is then consumed and the game
		// saved before this panel closes.
		player.CurHp = player.MaxHp;
		player.CurMp = player.MaxMp;
		player.CurBlock = player.MaxBlock;
		(Game.heroController as PlayerController).revive ();
		GameTaskManager.getInstance ().taskUseGoods(item.id);
		GameItemManager.getInstance ().useProps (item);
		GameDataManager.getInstance ().Save ();
		UIManager.getInstance ().activePanel (transform.name, false);

        
	}
    
	public void goHome ()
	{	
		SoundManager.getInstance ().play ("equip", false);
		PlayerInfo player = GamePlayerManager.getInstance ().CurPlayer;
		player.CurHp = player.MaxHp;
		player.CurMp = player.MaxMp;
		player.CurBlock = player.MaxBlock;
        // The destination defaults to 1001 and changes only when MapPanel's current_area is 20 or
        // 30.
        string go_area="1001";
        if (MapPanel.instance.current_area == 20)
        {
            go_area = "2010";
        }
        if (MapPanel.instance.current_area == 30)
        {
            go_area = "3007";
        }
		ChangeSceneAction act = new GameObject ("ChangeSceneAction").AddComponent<ChangeSceneAction > ();
		act.next_id =go_area;
		// This callback is handed to ChangeSceneAction. It unprepares the current area's scene,
		// revives the hero, stops its state machine, turns it if it faces left, and places it at x
		// = -12.
		act.cb = () => {
			SceneLoader.unprepare(SceneCore.instance.area_scene.Id.ToString ());
			(Game.heroController as PlayerController).revive ();
			if (Game.heroController != null) {
				Game.heroController.animator_fsm.stop();
			}
			if (Game.heroController.left) {
				Game.heroController.turn();
			}
		
			Game.hero.transform.localPosition = new Vector3(-12f,0,0);
		};
		GameObject.Find ("CameraObject").GetComponent<LockTransform> ().enabled = false;
		GameDataManager.getInstance ().Save ();
		UIManager.getInstance ().activePanel (transform.name, false);
	}
}
