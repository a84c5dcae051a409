/// <summary>
/// Holds a character's level and stats as public int fields, each paired with a property. Most
/// setters store the value as given. The current HP, MP and block setters clamp into the range from
/// zero to the matching maximum, energy clamps only at zero, and setting experience can raise the
/// level. Writing the public fields directly skips every clamp, and changing a maximum does not
/// re-clamp the current value. Level-up goes through the virtual initAttr, which here only stores
/// the level and which subclasses may override.
/// </summary>
public class BaseAttr
{
	public string name;
	public int lv;
	
	public int curExp;
	public int maxExp;
	
	public int curHp;
	public int maxHp;
	
	public int curMp;
	public int maxMp;
	
	public int curBlock;
	public int maxBlock;
	
	public int phyAtk;
	public int phyDef;
	
	public int magAtk;
	public int magDef;
	
	public int critPercent;
	public int critDamagePercent;
	
	public int moveSpeed;
	public int jumpSpeed;
	
	public int oneJumpHeight;
	public int twoJumpHeight;
	
	public int regainHp;
	public int regainMp;
	public int regainBlock;
	
	public int energy;
	
	
	public int Lv
	{
		get
		{
			return lv;
		}
		set
		{
			lv = value;
		}
	}
	
	public int CurHp
	{
		get
		{
			return curHp;
		}
		// Clamps into 0..maxHp: 0 or less stores 0 and anything above the maximum stores maxHp.
		// CurMp and CurBlock follow the same pattern with their own maximums.
		set
		{
			if (value <= 0)
			{
				curHp = 0;
			}
			else if (value > maxHp)
			{
				curHp = maxHp;
			}
			else
			{
				curHp = value;
			}
		}
	}
	
	public int Energy
	{
		get
		{
			return energy;
		}
		// Only the lower end is clamped; energy has no maximum here.
		set
		{
			if (value <= 0)
			{
				energy = 0;
			}
			else
			{
				energy = value;
			}

		}
		
	}
	
	public int CurMp
	{
		get
		{
			return curMp;
		}
		set
		{
			if (value <= 0)
			{
				curMp = 0;
			}
			else if (value > maxMp)
			{
				curMp = maxMp;
			}
			else
			{
				curMp = value;
			}
		}
	}
	
	public int CurExp
	{
		get
		{
			return curExp;
		}
		
		// Experience at or above maxExp is spent in whole bars, each raising lv by one and calling
		// initAttr with the new level, which may change maxExp for the next pass. For example,
		// maxExp 100 and value 250 give two levels and curExp 50, as long as maxExp stays 100.
		set
		{
			if (value <= 0)
			{
				curExp = 0;
			}
			else if (value >= maxExp)
			{
				while (value >= maxExp)
				{
					value -= maxExp;
					lv++;
					curExp = value;
					initAttr(lv);
				}
			}
			else
			{
				curExp = value;
			}
		}
	}
	
	public int CurBlock
	{
		get
		{
			return curBlock;
		}
		set
		{
			if (value <= 0)
			{
				curBlock = 0;
			}
			else if (value > maxBlock)
			{
				curBlock = maxBlock;
			}
			else
			{
				curBlock = value;
			}
		}
	}
	
	public int MaxHp
	{
		get
		{
			return maxHp;
		}
		set
		{
			maxHp = value;
		}
	}
	
	public int MaxMp
	{
		get
		{
			return maxMp;
		}
		set
		{
			maxMp = value;
		}
	}
	
	public int MaxExp
	{
		get
		{
			return maxExp;
		}
		set
		{
			maxExp = value;
		}
	}
	
	public int MaxBlock
	{
		get
		{
			return maxBlock;
		}
		set
		{
			maxBlock = value;
		}
	}
	
	public int PhyAtk
	{
		get
		{
			return phyAtk;
		}
		set
		{
			phyAtk = value;
		}
	}
	
	public int PhyDef
	{
		get
		{
			return phyDef;
		}
		set
		{
			phyDef = value;
		}
	}

	public int MagAtk
	{
		get
		{
			return magAtk;
		}
		set
		{
			magAtk = value;
		}
	}
	
	public int MagDef
	{
		get
		{
			return magDef;
		}
		set
		{
			magDef = value;
		}
	}
	
	public int CritPercent
	{
		get
		{
			return critPercent;
		}
		set
		{
			critPercent = value;
		}
	}
	
	public int CritDamagePercent
	{
		get
		{
			return critDamagePercent;
		}
		set
		{
			critDamagePercent = value;
		}
	}
	
	public int MoveSpeed
	{
		get
		{
			return moveSpeed;
		}
		set
		{
			moveSpeed = value;
		}
	}
	
	public int JumpSpeed
	{
		get
		{
			return jumpSpeed;
		}
		set
		{
			jumpSpeed = value;
		}
	}
	
	public int OneJumpHeight
	{
		get
		{
			return oneJumpHeight;
		}
		set
		{
			oneJumpHeight = value;
		}
	}
	
	public int TwoJumpHeight
	{
		get
		{
			return twoJumpHeight;
		}
		set
		{
			twoJumpHeight = value;
		}
	}
	
	public int RegainHp
	{
		get
		{
			return regainHp;
		}
		set
		{
			regainHp = value;
		}
	}
	
	public int RegainMp
	{
		get
		{
			return regainMp;
		}
		set
		{
			regainMp = value;
		}
	}
	
	public int RegainBlock
	{
		get
		{
			return regainBlock;
		}
		set
		{
			regainBlock = value;
		}
	}
	
	
	/// <summary>
	/// The base version only records the level; the experience setter calls it after every level
	/// gained.
	/// </summary>
	public virtual void initAttr(int lv)
	{
		this.lv = lv;
	}
	
	public virtual void updateHeroAttr()
	{

	}
}
