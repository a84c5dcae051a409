using UnityEngine;
public class ControlPadPanel : PanelBase {

	public static ControlPadPanel instance;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//显示
	public override void activePanel ()
	{
	
		base.activePanel ();
		// The pad stays over the stage, so it must not count as a modal panel (NpcController).
		isModel = false;
	}
	
	//隐藏
	public override void deactivePanel ()
	{
	
		base.deactivePanel ();
	}
}
