using UnityEngine;
public class ControlPanel : PanelBase
{
	
	public static ControlPanel instance;
	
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
	}

	//显示
	public override void activePanel()
	{
		base.activePanel();

		// Must follow base.activePanel, which may set isModel itself.
		isModel = false;
	}
}
