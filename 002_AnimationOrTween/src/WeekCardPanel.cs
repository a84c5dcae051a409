/*
 * Shows the week card's daily stone reward and lets the player claim it at most once per calendar
 * day while the card is active. The card state is the hero's wekCrd: effectDate is when it
 * started, receiveDate the last claim, and year 1 in either means the default, unset DateTime.
 * Days since activation select that day's package, whose first goods stack is the amount shown and
 * later paid through addRmb. checkCanRecieveWeekCard repeats initPanel's rules to set the tab red
 * point.
 */
using System.Collections;

using UnityEngine;

public class WeekCardPanel : PanelBase
{

	private int mIstoneID = 0;
	private int mIstoneCount;
	public WeekCardPanel()
	{
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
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

	public static bool checkCanRecieveWeekCard()
	{
		bool isCan = false;

		//初始化 设置 和 领取的时间都为0
		WeekCard wCard = GameDataManager.getInstance().gameData.mHeroInfo.wekCrd;

		System.DateTime today = System.DateTime.Now;
		
		// Elapsed days include time of day: activated yesterday at 20:00 and now 10:00 gives 0
		// days.
		System.TimeSpan folatD = today - wCard.effectDate;
		
		//当日的差值
		System.TimeSpan receiveD = today.Date - wCard.receiveDate.Date;

		// receiveD compares calendar dates only, so its Days becomes 1 as soon as the date
		// changes. Both branches require an active card.
		if(wCard.effectDate.Year != 1)
		{
			//第一天
			if(wCard.receiveDate.Year == 1)
			{
				// Before any claim, any day from 0 to effectDay-1 since activation allows a claim;
				// with effectDay 7 that is days 0 to 6.
				if(folatD.Days == 0)
				{
					isCan = true;
				}
				else if(folatD.Days >= 1 && folatD.Days <= (wCard.effectDay - 1))
				{
					isCan = true;
				}
			}
			else
			{
				// After the first claim, a claim is allowed on days 1 to effectDay-1 once the last
				// claim lies on an earlier calendar day.
				if(receiveD.Days >= 1 && folatD.Days >= 1 && folatD.Days <= (wCard.effectDay - 1))
				{
					isCan = true;
				}
			}
		}

		return  isCan;
	}

	
	private void addReceiveBtnEvent()
	{
		Transform receiveTran = base.transform.Find("GodStone/ReceiveBtn");
		
		if(receiveTran != null)
		{
			UIButton btn = receiveTran.GetComponent<UIButton>();
		
			EventDelegate.Add(btn.onClick, receiveBtnEvent);
		
		}
		
		WeekPanel.instance.all_options[0].Add(receiveTran);
	}
	
	private void addOpenShopPanelBtnEvent()
	{
		Transform buyTran = base.transform.Find("GetGodStoneOffDay/BuyBtn");
		
		if(buyTran != null)
		{
			UIButton btn = buyTran.GetComponent<UIButton>();
			
			btn.onClick.Add(new EventDelegate(openShopPanelBtnEvent));
			
		}

		WeekPanel.instance.all_options[0].Add(buyTran);
	}

	private void initPanel()
	{
		
		//初始化 设置 和 领取的时间都为0
		WeekCard wCard = GameDataManager.getInstance().gameData.mHeroInfo.wekCrd;
		
		System.DateTime today = System.DateTime.Now;

		//设置相差日期
		setOffDayCanReceive();

		
		System.TimeSpan folatD = today - wCard.effectDate;

		//当日的差值
		System.TimeSpan receiveD = today.Date - wCard.receiveDate.Date;
		
		// Year 1 means the card was never activated: no claim and zero stones shown.
		if(wCard.effectDate.Year == 1)
		{
			//没有激活
			setReceiveBtnEnable(false);
			setChildLabelText("GodStone/Value","0");
			
		}
		else
		{
			if(wCard.receiveDate.Year == 1)
			{
				//周卡刚开始签
				if(folatD.Days == 0)
				{
					// Activation day with no earlier claim offers day 1's package.
					setReceiveBtnEnable(true);
					addReceiveBtnEvent();
					
					setStoneCountByDay(1);
					
				}
				else if(folatD.Days >= 1 && folatD.Days <= (wCard.effectDay -1))
				{
					//需要计算差值
					setReceiveBtnEnable(true);
					addReceiveBtnEvent();
					
					
					// The package day is days since activation plus one; 3 days after activation
					// shows day 4's stones.
					setStoneCountByDay(folatD.Days + 1);
				}
			}
			else
			{
				//之前领取过
				if(receiveD.Days == 0)
				{
					//已经领取
					setReceiveBtnEnable(false,"Receive-b");
					
					//stone 数目
					setStoneCountByDay(folatD.Days + 1);
				}
				else if(folatD.Days >= 1 && folatD.Days <= (wCard.effectDay -1))
				{
					// A last claim on an earlier date within days 1 to effectDay-1 enables the
					// button again.
					setReceiveBtnEnable(true);
					addReceiveBtnEvent();
					
					setStoneCountByDay(folatD.Days + 1);	
				}
				else
				{
					//7天圆满
					setReceiveBtnEnable(false);
					// Otherwise, including days past effectDay-1, nothing is claimable.
					setChildLabelText("GodStone/Value","0");
				}
			}
		}
		
		// The shop button is wired on every build whatever the card state.
		addOpenShopPanelBtnEvent();
	}
	
	/// <summary>
	/// Opens the shop first, then closes WeekPanel.
	/// </summary>
	public void openShopPanelBtnEvent()
	{
		UIManager.getInstance().activePanel("ShopPanel", true, false, false, false);
		UIManager.getInstance().activePanel("WeekPanel", false, false, false, false);
	}
	
	
	
	/// <summary>
	/// Shows how many claims remain. With effectDay 7: two days after activation with no claim
	/// gives 5; if the last claim was today, 4.
	/// </summary>
	private void setOffDayCanReceive()
	{
		WeekCard wCard = GameDataManager.getInstance().gameData.mHeroInfo.wekCrd;
		
		System.DateTime today = System.DateTime.Now;
		
		int day = 0;
		
		if(wCard.effectDate.Year != 1)
		{
			System.TimeSpan folatD = today - wCard.effectDate;
		
			//当日的差值
			System.TimeSpan receiveD = today - wCard.receiveDate;
			
			// Unlike initPanel, receiveD here uses full times: on activation day an unset
			// receiveDate gives large positive Days and all effectDay claims remain, e.g. 7, while
			// a claim earlier today leaves 6.
			if(folatD.Days == 0)
			{
				if(receiveD.Days > 0)
				{
					day = wCard.effectDay;
				}
				else if(receiveD.Days == 0)
				{
					day = wCard.effectDay -1;
				}	
			}
			else if(folatD.Days >= 1 && folatD.Days <= (wCard.effectDay -1))
			{
				if(wCard.receiveDate.Year ==1)
				{
					day = wCard.effectDay - folatD.Days;
				}
				else if(today.DayOfYear == wCard.receiveDate.DayOfYear)
				{
					// The same day of year as the last claim means today's claim is already spent.
					day = wCard.effectDay - folatD.Days - 1;
				}
				else
				{
					day = wCard.effectDay - folatD.Days;
				}
			}
		}
		else
		{
			if(wCard.effectDate.Year == 1)
			{
				day = 0;
			}
		}

		setChildLabelText("GetGodStoneOffDay/Tips", string.Format(StringDefine.RECEIVE_STONE_OFF_DAY, day));
	}
		
	/// <summary>
	/// Pays mIstoneCount, the stack last set by setStoneCountByDay, as rmb, stamps receiveDate with
	/// now and saves. The tab red point then goes off, because checkCanRecieveWeekCard rejects a
	/// claim dated today.
	/// </summary>
	public void receiveBtnEvent()
	{
		setReceiveBtnEnable(false,"Receive-b");
		
		WeekCard wCard = GameDataManager.getInstance().gameData.mHeroInfo.wekCrd;
		
		GameDataManager.getInstance().gameData.mHeroInfo.wekCrd.receiveDate = System.DateTime.Now;

		PlayerInfo curPlayer = GamePlayerManager.getInstance().CurPlayer;

		curPlayer.addRmb(mIstoneCount);

		WeekPanel.instance.refreshRoleAttr();

		setOffDayCanReceive();
		
		GameDataManager.getInstance().Save();

		base.transform.parent.parent.Find("BtnTabs/WeekCardBtn/RedPoint").gameObject.SetActive(checkCanRecieveWeekCard());
	}
	
	/// <summary>
	/// Sets both the button state and the sprite of its FontS child; callers pass Receive-b for the
	/// claimed look.
	/// </summary>
	private void setReceiveBtnEnable(bool enable, string spriteName = "Receive_s_n")
	{
		Transform receiveBtn = base.transform.Find("GodStone/ReceiveBtn");
		if(receiveBtn != null)
		{
			UIButton btn = receiveBtn.GetComponent<UIButton>();
			btn.isEnabled = enable;
		}
		setChildSpriteName("GodStone/ReceiveBtn/FontS",spriteName,true);
	}
	
	public void setStoneCountByDay(int day)
	{
		// day is 1-based and only the first goods entry is read. With no package the label shows 0
		// and the cached id and count keep their previous values.
		Schemas.PackageCenterConfigPackageContent packContent = PackCenterConfigData.getInstance().getPackContentByTypeAndDay(2,day);
		int itemCount = 0;
		if(packContent != null)
		{
			itemCount = packContent.Goods[0].Stack;
			mIstoneID = packContent.Goods[0].GoodsId;
			mIstoneCount = itemCount;
		}
		
		
		setChildLabelText("GodStone/Value",itemCount.ToString());
	}
}
