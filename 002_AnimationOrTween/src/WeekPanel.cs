/*
 * Hosts the sign-in and week card tabs. On open it pauses game time, registers both tab buttons
 * and their panels with the tab lists inherited from RoleInfoPanel, sets each tab's red point from
 * the static checks of SignInPanel and WeekCardPanel, and shows the sign-in tab. The child panels
 * reach it through the static instance to fill its option groups and refresh role attributes.
 */
using UnityEngine;

public class WeekPanel : RoleInfoPanel
{

	public static WeekPanel instance;

	public WeekPanel()
	{
		
	}
	

	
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
		HelpPanelControl.instance.HelpSkip(transform.name);
	}
	
	public override void activePanel()
	{
		base.activePanel();
		
		Time.timeScale = 0;
		
		SoundManager.getInstance().play("openUI",false,false,false,1f,false);
		
		// Group 0 is filled by the active child panel's items, group 1 by the sign-in receive
		// button.
		resizeOptions(2);

		initBtnTabsAndPanelTabs();

		Transform closeBtn = transform.Find("RoleInfoPanel/CloseButton");
		if(closeBtn != null)
		{
			UIButton btn = closeBtn.GetComponent<UIButton>();
			btn.onClick.Add(new EventDelegate(closePanel));
		}

		// Tab 0 is the sign-in tab, the same index openSignInPanel uses.
		activePanelTab(0);
	}
	
	public override void deactivePanel()
	{
		base.deactivePanel();

		Time.timeScale = Game.timeScale;
		
		Transform closeBtn = transform.Find("Panel/RoleInfoPanel/CloseButton");
		if(closeBtn != null)
		{
			UIButton btn = closeBtn.GetComponent<UIButton>();
			EventDelegate.Remove(btn.onClick, closePanel);
		}
	}

	private void initBtnTabsAndPanelTabs()
	{
		Transform signBtn = base.transform.Find("Panel/BtnTabs/SignInBtn");
		if(signBtn != null)
		{
			btnList.Add(signBtn);
			UIButton btn_A = signBtn.GetComponent<UIButton>();
			btn_A.onClick.Add(new EventDelegate(openSignInPanel));
			top_cats.Add(signBtn);
		}

		Transform weekCardBtn = base.transform.Find("Panel/BtnTabs/WeekCardBtn");
		if(weekCardBtn != null)
		{
			btnList.Add(weekCardBtn);
			UIButton btn_B = weekCardBtn.GetComponent<UIButton>();
			
			btn_B.onClick.Add(new EventDelegate(openWeekPanel));
			top_cats.Add(weekCardBtn);
		}

		Transform signPanel = base.transform.Find("Panel/PanelTabs/SignInPanel");
		if(signPanel != null)
		{
			panelList.Add(signPanel);
		}
		
		Transform weekCardPanel = base.transform.Find("Panel/PanelTabs/WeekCardPanel");
		if(weekCardPanel != null)
		{
			panelList.Add(weekCardPanel);
		}
		
		// Red points come from saved state, before either child panel is built.
		WeekPanel.instance.transform.Find("Panel/BtnTabs/SignInBtn/RedPoint").gameObject.SetActive(SignInPanel.checkCanSignIn());
		WeekPanel.instance.transform.Find("Panel/BtnTabs/WeekCardBtn/RedPoint").gameObject.SetActive(WeekCardPanel.checkCanRecieveWeekCard());
	}
	
	
	public static void openPanel()
	{
		UIManager.getInstance().activePanel("WeekPanel",true,false,false,false);
	}
	
	public void openWeekPanel()
	{
		activePanelTab(1);
	}
	
	public void openSignInPanel()
	{
		activePanelTab(0);
	}
	
	/// <summary>
	/// Closing also opens the navigator panel.
	/// </summary>
	public void close()
	{
		closePanel();
		NavigatorPanel.openPanel();
	}
}
