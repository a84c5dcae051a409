/*
 * Builds a monster's stats from configuration. The per-level base values are scaled by the
 * monster's own percentages using integer division, so Hp 1000 with HpPercent 150 gives 1500 and
 * fractions are dropped. Magic attack and defence reuse the Atk and Def rows. Experience comes
 * from the level's drop row, and gold is drawn at random. If no base row exists for the level, the
 * stats stay as base.initAttr left them, but the monster and drop rows are still dereferenced
 * unconditionally.
 */
using UnityEngine;
using Schemas;

/*怪物信息类*/
public class MonsterInfo:BaseAttr
{
	public int monsterId;
	public int monsterLV;
	public int moveType;
	public int dropExp;
	public int dropGold;
	public bool cd;

	public Schemas.MonsterConfigMonsters monsterConfig;
	public Schemas.MonsterBaseAttrConfigMonsterBaseAttr baseAttr;
	public Schemas.MonsterDropConfigLvDrop dropConfig;
	public MonsterInfo(int monster_id, int monster_lv, bool cd)
	{
		initAttr(monster_id,monster_lv);
		this.cd = cd;
	}
	/*怪物初始化属性 [基本属性,配置的百分比属性,等级属性]*/
	public void initAttr(int monster_id, int monster_lv)
	{
		base.initAttr(monster_lv);
		this.monsterLV = monster_lv;
		monsterId = monster_id;
		monsterConfig = MonsterConfigData.getInstance().getMonsterInfoByID(monsterId);
		baseAttr = MonsterConfigData.getInstance().getMonsterBaseAttrByLv(monsterLV);
		dropConfig = MonsterConfigData.getInstance().getMonsterDropByLv(monsterLV);
		
		moveType = monsterConfig.MoveType;
		dropExp = dropConfig.Exp;
		// With integer arguments, Unity's random range excludes the maximum, so GoldMax itself is
		// never drawn.
		dropGold = Random.RandomRange(dropConfig.GoldMin, dropConfig.GoldMax);

		if(baseAttr != null)
		{
			MaxExp = 0;
			MaxHp = baseAttr.Hp * monsterConfig.HpPercent/100;
			MaxMp = baseAttr.Mp * monsterConfig.MpPercent/100;			
			MaxBlock = baseAttr.Block * monsterConfig.BlockPercent/100; //护盾
			CurHp = MaxHp;
			CurMp = MaxMp;
			CurBlock = MaxBlock;
			PhyAtk = baseAttr.Atk * monsterConfig.AtkPercent/100;
			PhyDef = baseAttr.Def * monsterConfig.DefPercent/100;
			MagAtk = baseAttr.Atk * monsterConfig.AtkPercent/100;
			MagDef = baseAttr.Def * monsterConfig.DefPercent/100;
			CritPercent = baseAttr.Crit * monsterConfig.CritPercent/100;
			CritDamagePercent = baseAttr.CritDamage * monsterConfig.CritDamagePercent/100;
			MoveSpeed = baseAttr.MoveSpeed * monsterConfig.MoveSpeedPercent/100;
			OneJumpHeight = baseAttr.JumpSpeed * monsterConfig.JumpSpeedPercent/100;
			TwoJumpHeight = baseAttr.JumpSpeed * monsterConfig.JumpSpeedPercent/100;
			RegainHp = baseAttr.SecondRegainHp * monsterConfig.SecondRegainHpPercent/100;
			RegainMp = baseAttr.SecondRegainMp * monsterConfig.SecondRegainMpPercent/100;
			RegainBlock = baseAttr.SecondRegainBlock * monsterConfig.SecondRegainBlockPercent/100; //护盾恢复

		}
		
	}
}
