/*
 * Holds the player's profile, currency, sign-in state and computed combat stats. Stats are rebuilt
 * in layers: initAttr loads the per-level hero row and percentage row 101, resetBaseAttr computes
 * base × percent / 100 and refills current HP, MP and block, and updateHeroAttr then adds each
 * equipped item's bonuses. Both constructors also clear the seven sign-in days and create a fresh
 * week card.
 */
using UnityEngine;
using Schemas;

//玩家信息类
public class PlayerInfo:BaseAttr
{
	public Schemas.HeroBaseAttrConfigHeroBaseAttr baseAttr; //玩家基础属性
	public Schemas.HeroConfigBaseAttrPercent baseAttrPercent; //玩家基础属性百分比
	public string mSname;//玩家昵称
	public int mIsex;//0female1male //性别
	public int mIID;//玩家ID
	public int mILV;
	public int mIsceneID;//场景ID
	public int mGold;    //金币数量
	public int mPriceRmb; //钻石充值总额
	public int mRmb;   // 钻石
	public bool[] signList = new bool[7]; //签到列表
	private string signInDayTime = string.Empty; //玩家签到时间	
	public WeekCard wekCrd;//玩家的周卡
    /// <summary>
    /// Field initializers run before any constructor body, so these managers are already set when
    /// initAttr reaches updateHeroAttr.
    /// </summary>
    public GameItemManager itemManager = GameItemManager.getInstance();//玩家装备管理器
	public GameTaskManager taskManager = GameTaskManager.getInstance();//玩家任务管理器
	public PlayerInfo()
	{
		initAttr(1);
		initSignList();
		initWeekCard();
	}
	public PlayerInfo(int lv)
	{
		initAttr(lv);
		initSignList();
		initWeekCard();
	}

	public string SignInDayTime
    {
        get { return signInDayTime; }
        set { signInDayTime = value; }
    }

	public GameItemManager  ItemManager{
		get{
		return itemManager;
		}
		
		
	}


	//玩家初始化签到列表
	public void initSignList()
	{
		for(int i=0;i<7;i++)
		{
			signList[i] = false;
		}
		SignInDayTime = string.Empty;
	}
	public void initWeekCard()
	{
		wekCrd = new WeekCard();
	}
	//初始化玩家属性
	public override void initAttr(int lv)
	{
		base.initAttr(lv);
		baseAttr = HeroConfigData.getInstance().getHeroAttrByLV(lv); 
		baseAttrPercent = HeroConfigData.getInstance().getBaseAttrPercentById(101);
		updateHeroAttr();
		if (HpPanel.instance != null)
		{
			HpPanel.instance.updateOwerLV(lv);
			// The float casts keep the bar ratio from being truncated to 0 or 1 by integer
			// division.
			HpPanel.instance.updateOwnerHp((float)curHp / maxHp, (float)curMp / maxMp);
		}
		//级数一发生变化，成长任务检查级数
		GameTaskManager.getInstance().growUpTaskLevelUp();
	}
	//通过技能索引获取魔法商城的魔法Id
	public int getMagicIdByIndex(int index)
	{
		// Returns 0 when no magic is equipped at that index.
		ItemInfo item = itemManager.getEquipedMagicByIndex(index);
		if(item != null)
		return item.EffectId;
		return 0;
	}
	/*玩家重置基础属性[玩家属性,根据基础属性设置配置的属性百分比，玩家等级计算得来]*/
	public void resetBaseAttr()
	{
		// If the level has no base row, nothing is reset and the previous values remain.
		if(baseAttr != null){
			MaxExp = baseAttr.Exp;
			MaxHp = baseAttr.Hp * baseAttrPercent.Hp/100;
			MaxMp = baseAttr.Mp * baseAttrPercent.Mp/100;			
			MaxBlock = baseAttr.Blk * baseAttrPercent.Blk/100; //护盾
			CurHp = MaxHp;
			CurMp = MaxMp;
			CurBlock = MaxBlock;
			PhyAtk = baseAttr.Atk * baseAttrPercent.Atk/100;
			PhyDef = baseAttr.Def * baseAttrPercent.Def/100;
			MagAtk = baseAttr.MagAtk * baseAttrPercent.MagAtk/100;
			MagDef = baseAttr.MagDef * baseAttrPercent.MagDef/100;
			CritPercent = baseAttr.Crit * baseAttrPercent.Crit/100;
			CritDamagePercent = baseAttr.CritDmg * baseAttrPercent.CritDmg/100;
			MoveSpeed = baseAttr.MoveSpeed * baseAttrPercent.MoveSpeed/100;
			OneJumpHeight = baseAttr.JumpSpeed1 * baseAttrPercent.JumpSpeed1/100;
			TwoJumpHeight = baseAttr.JumpSpeed2 * baseAttrPercent.JumpSpeed2/100;
			RegainHp = baseAttr.RegainHp * baseAttrPercent.RegainHp/100;
			RegainMp = baseAttr.RegainMp * baseAttrPercent.RegainMp/100;
			RegainBlock = baseAttr.RegainBlock * baseAttrPercent.RegainBlock/100; //护盾恢复
		}
	}
	/*更新玩家属性[获得基础属性，获得装备基础属性，]*/
	public override void updateHeroAttr()
	{	
		resetBaseAttr();
		// Example: base Hp 500 with Hp percent 120 gives 600, and a worn item with Hp 50 raises it
		// to 650. CurHp and CurMp are refilled after each item; with no equipment they keep the
		// values from resetBaseAttr.
		foreach(ItemInfo item in itemManager.getEquipedList(BackpackType.Equip))
		{
			ItemAttr itemAttr = item.itemAttr;
			MaxHp += (itemAttr.Hp);
			MaxMp += (itemAttr.Mp);
			MaxBlock += itemAttr.Block; //护盾
			PhyAtk += itemAttr.PhyAtk;
			MagAtk += itemAttr.MagAtk;
			PhyDef += itemAttr.PhyDef;
			MagDef += itemAttr.MagDef;
			RegainHp += itemAttr.RegainHp;
			RegainMp += itemAttr.RegainMp;
			RegainBlock += itemAttr.RegainBlock; //护盾恢复
			CritPercent += itemAttr.CritPercent;
			CritDamagePercent += itemAttr.CritDamagePercent;
			CurHp = MaxHp;
			CurMp = MaxMp;
		}
	}
	/*增加金币*/
	public void addGold(int gold)
	{
		mGold += gold;
	}
	//增加钻石
	public void addRmb(int rmb)
	{
		mPriceRmb += rmb;
	}
}
