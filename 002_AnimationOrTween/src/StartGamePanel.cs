/*
 * The title menu. It starts the menu music, lists the Panel/List children as options, removes any
 * leftover stage object and shows the version. startGame plays the intro movie and opens character
 * creation when no save exists. When a save exists, it opens the loading panel instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartGamePanel : JoyPanelBase
{
	#region Static

	protected static bool firstInited=false;
	#endregion

	public static StartGamePanel instance = null;

	void Start ()
	{

	}

	void Awake ()
	{	
		instance = this;
	}
	
	void Update ()
	{
		// Resource loading is driven from here, once every frame, while this menu is shown.
		ResourceLoader.getInstance ().loadAll ();	
		onUpdate ();
	}

	public override void activePanel ()
	{	
		base.activePanel ();
		MusicManager.prepare ();
		MusicManager.getInstance ().play ("fight", false, 1);
		
		resizeOptions (1);
		
		for (int i = 0; i < transform.Find("Panel/List").childCount; i++) {
			all_options [0].Add (transform.Find ("Panel/List").GetChild (i));
		}
		GameObject stage = GameObject.Find ("stage");
		if (stage != null) {
			DestroyImmediate (stage);
		}
		this.setChildLabelText ("VersionLabel", "v" + Config.version);
	}
	
	public override void deactivePanel ()
	{	
		base.deactivePanel ();
	}
	public void exitGame ()
	{
		Application.Quit ();
	}
	public void startGame ()
	{		

		SoundManager.getInstance ().play ("equip", false);
		
		if (!GameDataManager.getInstance ().hasSaved) {
			Handheld.PlayFullScreenMovie ("movie/info.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
	

		
		// A default player is added when none exists, so the panels opened next have a CurPlayer
		// to read.
		if (GamePlayerManager.getInstance ().CurPlayer == null) {
			GamePlayerManager.getInstance ().addPlayer (1, "default error");
		}
		
		UIManager.getInstance ().activePanel ("StartGamePanel", false);
		
		if (GameDataManager.getInstance ().hasSaved) {
			UIManager.getInstance ().activePanel ("LoadingPanel", true);
		} else {
			UIManager.getInstance ().activePanel ("CreateCharacterPanel", true);
		}
	}
}
