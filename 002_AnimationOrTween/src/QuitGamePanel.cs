using UnityEngine;

/// <summary>
/// Quit confirmation with confirm and cancel as the only navigable options.
/// </summary>
public class QuitGamePanel : JoyPanelBase
{
	public static QuitGamePanel instance;
	// Use this for initialization
	void Start ()
	{

	}

	void Awake ()
	{	
		instance = this;
	}
	// Update is called once per frame
	void Update ()
	{	
		// Forced to zero every frame so nothing else can resume time while the panel is open.
		Time.timeScale = 0;
		onUpdate ();
	}

	public override void activePanel ()
	{	
		base.activePanel ();
	
		resizeOptions (1);
		all_options [0].Add (transform.Find ("Panel/ConfirmBtn"));
		all_options [0].Add (transform.Find ("Panel/CancelBtn"));
	}
	
	public override void deactivePanel ()
	{
		base.deactivePanel ();
		// Restores the game's configured time scale rather than 1.
		Time.timeScale = Game.timeScale;
	}

	public void confirmQuitGame ()
	{
		Application.Quit ();
	}

	public void cancle ()
	{
		UIManager.getInstance ().activePanel ("QuitGamePanel", false, false, false, false);
		// The panel is destroyed at the end of the frame; its Update must not pause the game again
		// before that.
		enabled = false;
	}




}
