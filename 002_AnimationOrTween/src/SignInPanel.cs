/*
 * Builds a sign-in list with one item per SIGNIN package entry, shows the reward goods of the
 * selected day, and lets the player claim the first unclaimed slot once per calendar day. Progress
 * lives in the current player's signList and in SignInDayTime, a long-date string compared with
 * today's. initPanel builds the list and selects day 1 through clickSignItem, which fills
 * rewardGoodID, caches todayDayTime and signInDay and decides the receive button;
 * receiveSignReward then consumes those cached values. The static checks also drive the tab red
 * points of WeekPanel.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;


public class SignInPanel : JoyPanelBase
{
	public static SignInPanel instance;
	
	/// <summary>
	/// Index of the first unclaimed slot in signList, or -1 when every slot is claimed;
	/// getSignInDay refreshes it, and clickSignItem and receiveSignReward read it.
	/// </summary>
	private static int signInDay = -1;

	private int dayOfWeek;
	private Transform clickSigninItemTran;
	/// <summary>
	/// Today's long-date string taken in clickSignItem; receiveSignReward stores it as the player's
	/// SignInDayTime.
	/// </summary>
	private string todayDayTime;
	
	/// <summary>
	/// Goods ids of the package currently shown; receiveSignReward adds these to the bag.
	/// </summary>
	private List<int> rewardGoodID = new List<int>();
	
	private Transform listTran;
	
	// Use this for initialization
	void Start()
	{
		

		
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public override void activePanel()
	{
		base.activePanel();
		WeekPanel.instance.all_options[0].Clear();
		initPanel();
	}
	
	public override void deactivePanel()
	{
		base.deactivePanel();
	}

	private void addReceiveBtnEvent()
	{
		UIButton btn = base.transform.Find("ReceiveBtn").GetComponent<UIButton>();
		if(btn != null)
		{
			EventDelegate.Add(btn.onClick, receiveSignReward);
		}
	}

	private void initPanel()
	{
		listTran = base.transform.Find("Scroll View/Grid");
		clearListChildGameObjects(listTran);
		
		//星期一进行新的签到
		dayOfWeek = System.Convert.ToInt16(DateTime.Now.DayOfWeek);
		// DayOfWeek counts Sunday as 0, so remapping it to 7 gives a Monday-first week where
		// Monday is 1.
		if(dayOfWeek == 0)
		{
			dayOfWeek = 7;
		}

		string lastSignInTime = GamePlayerManager.getInstance().CurPlayer.SignInDayTime;
		string todayTime = System.DateTime.Now.ToLongDateString();
		// On Monday, unless the player already signed in today, the sign list is reset for a new
		// week. A first open on Monday resets it; reopening after that day's claim does not.
		if(dayOfWeek == 1 && (lastSignInTime != todayTime))
		{
			GamePlayerManager.getInstance().CurPlayer.initSignList();
		}

		int totalSignInDay = 0;

		Schemas.PackageCenterConfigPackageContent[] contentArray = PackCenterConfigData.getInstance().getPackContentByType((int)PackType.SIGNIN);
		for(int i = 0; i < contentArray.Length; i++)
		{
			GameObject signInObj = addChildGameObject(listTran,"prefab/ui/public/SignInItem",string.Format("{0:00}SignInItem",i+1));

			signInObj.transform.Find("RedPoint").gameObject.SetActive(false);
			setChildLabelText(signInObj.transform, "Label", string.Format(StringDefine.DAY,i + 1));
			
			SignInItemAction action = signInObj.AddComponent<SignInItemAction>();
			action.day = i + 1;
			// signList is indexed by item position, so it needs at least as many entries as the
			// config has packages.
			bool isSigned = GamePlayerManager.getInstance().CurPlayer.signList[i];
			if(isSigned)
			{
				totalSignInDay ++;
			}
			
			// Selecting the first item while building fills the reward grid and the receive button
			// for day 1.
			if(i == 0)
			{
				clickSignItem(signInObj.transform,1);
				signInObj.GetComponent<UIToggle>().startsActive = true;
			}
		}
		
		listTran.GetComponent<UIGrid>().Reposition();
		
		// Rebuilds navigation option group 0 from the list items in child order, after Reposition.
		WeekPanel.instance.all_options[0].Clear();
		for(int i =0;i < listTran.childCount;i++)
		{
			WeekPanel.instance.all_options[0].Add(listTran.GetChild(i));
		}

		setChildLabelText("Tips",string.Format(StringDefine.TOTALSIGNINDAY,totalSignInDay));

		getSignInDay();
		
		GameDataManager.getInstance().Save();

		//是否检查有签到
		if(checkCanSignIn( ))
		{
			int signDay = 0;
			chechSignInCondition(out signDay);
			// signDay is the 1-based day after the first unclaimed index; the tab red point is
			// shown and that item's own red point hidden.
			setRedPointShow(true,signDay);
		}
	
	}
	
	
	
	//return item index
	public static int getSignInDay()
	{
		// Scans for the first false entry; for example {true, true, false, ...} gives 2. The
		// result is also kept in signInDay.
		int index = -1;
		bool[] signInlist = GamePlayerManager.getInstance().CurPlayer.signList;
		for(int i = 0;i < signInlist.Length ; i++)
		{
			if(!signInlist[i])
			{
				index = i;
				break;
			}
		}
		signInDay = index;
		return signInDay;
	}
	
	//判断是否到了可以签到的时间条件
	private static bool chechSignInCondition(out int signDay)
	{
		string lastSignInTime = GamePlayerManager.getInstance().CurPlayer.SignInDayTime;
		string todayTime = System.DateTime.Now.ToLongDateString();
		
		// Compared as formatted long-date text, so a claim counts for the rest of that calendar
		// day.
		bool todayIsSignIn = (todayTime == lastSignInTime);
		
		int lastUnSignDay = getSignInDay();
		
		int chechSignDay = 1;
		bool canSignIn = false;
		
		if(lastUnSignDay != -1)
		{
			
			for(;chechSignDay <= 7 ; chechSignDay ++)
			{
				// Finds the 1-based day just after the first unclaimed index. Example:
				// lastUnSignDay 2 gives diff 1 at chechSignDay 3, so day 3 is claimable if today
				// is not yet signed; if today is signed the loop runs out at 8.
				int diff = chechSignDay - lastUnSignDay;
				
				//本身是签的有断签是，可以签下一天
				bool today_canSignIn = (diff == 1) && (!todayIsSignIn);
				
				if(today_canSignIn)
				{
					canSignIn = true;
					break;
				}
			}
		}
		
		// signDay only matters when canSignIn is true; otherwise it is 1 (all slots claimed) or 8
		// (today already signed).
		signDay = chechSignDay;
		return canSignIn; 
	}
	
	public static bool checkCanSignIn()
	{
		int signDay = 0;
		return chechSignInCondition(out signDay);
	}
	
	/// <summary>
	/// Rebuilds the reward grid for a 1-based day, then picks the button from day minus the 0-based
	/// signInDay. With signInDay 2: day 3 gives 1 and is claimable if today is unsigned; days 1 to
	/// 2 give 0 or less and show the received text; day 5 gives 3 and shows that offset.
	/// </summary>
	public void clickSignItem(Transform signItemTran,int day)
	{
		clickSigninItemTran = null;
		rewardGoodID.Clear();
		
		//清除列表物品
		PanelBase.clearListChildGameObjects(this.transform.Find("MainPanel/Grid"));
		
		//奖励包
		Schemas.PackageCenterConfigPackageContent packContent = PackCenterConfigData.getInstance().getPackContentByTypeAndDay((int)PackType.SIGNIN,day);
		string rewardItemName = string.Empty;
		if(packContent != null && packContent.Goods != null)
		{
			for(int i = 0; i < packContent.Goods.Length ; i++)
			{
				// The item is created to read its display name; the shown count comes from Stack.
				ItemInfo item = GameItemManager.getInstance().createNewItem(packContent.Goods[i].GoodsId , 1);
				
				GameObject itemObj = PanelBase.addChildGameObject(this.transform.Find("MainPanel/Grid"), "prefab/ui/public/SignRewardItem", "SignRewardItem");
				PanelBase.setChildLabelText(itemObj.transform,"Label",item.name + "  X" + packContent.Goods[i].Stack);
				
				rewardGoodID.Add(packContent.Goods[i].GoodsId);
			}
		}

		this.transform.Find("MainPanel/Grid").GetComponent<UIGrid>().Reposition();

		getSignInDay();

		// -1 means every slot is claimed, so no day can be claimed.
		if(signInDay == -1)
		{
			//can't sign in
			setReceiveBtn(false);
		}
		else
		{
			string lastSignInTime = GamePlayerManager.getInstance().CurPlayer.SignInDayTime;
			todayDayTime = System.DateTime.Now.ToLongDateString();
			bool hasSignIn = todayDayTime == lastSignInTime;

			if(day - signInDay <= 0)
			{
				//当日 可选不可签
				setReceiveBtn(false);
				
				setChildLabelText("ReceiveOffDay", StringDefine.HAS_RECEIVE_SIGN);
			}
			else if (day - signInDay == 1)
			{

				if(!hasSignIn)
				{
					setReceiveBtn(true);
					addReceiveBtnEvent();
				}
				else
				{
					setReceiveBtn(false);
				
					//如果时间不是下一天，就在前天，或是大前天
					setChildLabelText("ReceiveOffDay", string.Format(StringDefine.RECEIVE_OFF_DAY, (day - signInDay)));
				}
			}
			else if(day - signInDay >1)
			{
				setReceiveBtn(false);
				
				//如果时间不是下一天，就在前天，或是大前天
				setChildLabelText("ReceiveOffDay", string.Format(StringDefine.RECEIVE_OFF_DAY, (day - signInDay)));
			}
		
		}
	}
	

	
	/// <summary>
	/// Depends on the state left by the last clickSignItem: rewardGoodID, signInDay and
	/// todayDayTime. Marking the slot and stamping today make the same-day checks block another
	/// claim until the date changes.
	/// </summary>
	public void receiveSignReward()
	{
		//领取奖励
		for(int i =0; i < rewardGoodID.Count; i ++)
		{
			GameItemManager.getInstance().addItemInBag( rewardGoodID[i],1);
		}
		
		PlayerInfo curPlayer = GamePlayerManager.getInstance().CurPlayer;
		curPlayer.signList[signInDay] = true;
		
		curPlayer.SignInDayTime = todayDayTime;
		
		setReceiveBtn(false);
		// Claims only set the first unclaimed slot, so slots fill in order and signInDay + 1 is
		// the total claimed.
		setChildLabelText("Tips",string.Format(StringDefine.TOTALSIGNINDAY , signInDay + 1));

		WeekPanel.instance.refreshRoleAttr();
		WeekPanel.instance.finishTips(WeekPanel.instance.transform.Find("TipsPanel/FinishTips"));
		
		// Hides the tab red point and the red point of the item just claimed, passed as a 1-based
		// day.
		setRedPointShow(false, signInDay + 1);
	}
	
	/// <summary>
	/// The receive button and the ReceiveOffDay text are shown exclusively; enabling also adds the
	/// button to navigation group 1.
	/// </summary>
	private void setReceiveBtn(bool enable)
	{
		this.transform.Find("ReceiveBtn").gameObject.SetActive(enable);
		this.transform.Find("ReceiveOffDay").gameObject.SetActive(!enable);

		if(enable)
		{
			WeekPanel.instance.all_options[1].Add(this.transform.Find("ReceiveBtn"));
		}
	}
	
	private void setRedPointShow(bool show, int signInDay)
	{
		this.transform.parent.parent.Find("BtnTabs/SignInBtn/RedPoint").gameObject.SetActive(show);

		// Item names are the 1-based day padded to two digits, as set in initPanel; day 3 is
		// 03SignInItem.
		string index = string.Format("{0:00}SignInItem",signInDay);
		listTran.Find(index).Find("RedPoint").gameObject.SetActive(false);
	}
}
