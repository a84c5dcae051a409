/*
 * Maps item attribute keys and item types to display names, and computes an item's stats. ItemTool
 * keeps arrays aligned by index, so a key's position in one array gives its display name in the
 * other. ItemAttr reads an item's base attribute row and turns its quality and strengthen level
 * into percentages from the equipment config. It scales each base stat by those percentages and
 * keeps attrList in step, so each nonzero stat has one Attribute that carries its key, display
 * name and value.
 */
using System;
using System.Collections.Generic;
using Schemas;

public class ItemTool {

	/// <summary>
	/// type and typeName are aligned by index, so reordering one without the other attaches the
	/// wrong names to attributes.
	/// </summary>
	private static string[] type = {"attrHp","attrMp","attrBlk","attrAtk","attrCritDmg","attrMagDef","attrCrit","attrRegainHp","attrRegainMp","attrMagAtk","attrDef","attrRegainBlock"};
	private static string[] typeName = {"生命","魔法","格挡","物攻","暴伤","魔防","暴击","生命回复","魔法回复","魔攻","物防","格挡回复"};
	public static string[] goodType = {string.Empty,"装备","法宝","道具","材料"};
	/// <summary>
	/// itemType holds ItemType member names, and itemTypeName holds their display names at the same
	/// index; several types share one display name.
	/// </summary>
	private static string[] itemType = {"Weapon","Armor","Jewelry","Magic","Props","MagicProps",
									"MaterialCommon","MaterialStone","MaterialDwg","MaterialDrugDwg","MaterialSpecialDwg",
									"UpgradeStone","UpQualityStone","WeaponMaterial","MagicMateerial","DrupMaterial",
									"SpecialMaterial","Package","STONE","GOLD","SpecialProps","WEEKCARD"};

	private static string[] itemTypeName = {"武器","防具","饰品","法宝","道具","药品","材料","材料","图纸","图纸",
											"图纸","强化石","进阶石","图纸","图纸","图纸","图纸","礼包","神石","灵石","道具","礼包"};
	
	/// <summary>
	/// Null or empty input gives "Error Type". Otherwise the first key contained in attrType wins, so
	/// with substring matching the order matters: "attrHp" is tested before "attrRegainHp", yet
	/// neither is contained in the other, so each still resolves to its own name.
	/// </summary>
	public static string getAttrName(string attrType){
		if (string.IsNullOrEmpty(attrType)) {
						return "Error Type";		
				}
		for(int i = 0;i < type.Length;i++){
			if(attrType.Contains(type[i])){
				return typeName[i];
			}
		}
		return "Error Type :" + attrType; 
	}
	
	public static string getItemTypeName(ItemType type){
		for(int i = 0 ; i < itemType.Length;i++){
			// Compares against the enum member's name, so a member gets a display name only if it
			// is spelled exactly as listed here.
			if(type.ToString().Equals(itemType[i])){
				return itemTypeName[i];
			}
		}
		return "Error Type :" + type;
	}
}

public class Attribute{
	public string type;
    public string typeName;
    public int value;
	public Attribute(){
		
	}
	
	public Attribute(string type,int value){
		this.type = type;
		this.value = value;
        // The display name is resolved once, here; the Value property can change later, but the
        // properties give no way to change type or typeName.
        typeName = ItemTool.getAttrName(this.type);
	}
	
	public string Type{
		get{return type;}
	}

    public string TypeName
    {
        get{return typeName;}
    }

    public int Value
    {
		get{return value;}
		set{this.value = value;}
	}
}

public class ItemAttr
{
    public int itemID;
    public int baseAttrId;
    public int strengthenLv;
    public QualityType qualityLv;
    public ItemType itemType;

    public GoodsConfigBaseAttr goodBaseAttr;
    public List<Attribute> attrList = new List<Attribute>();

    //品质属性的加成百分比
    public int qualitlyPercent = 0;
    //强化属性的加成百分比
    public int strengthenPercent = 0;

    public int hp;
    public int regainHp;
    public int mp;
    public int regainMp;
    public int block;
    public int regainBlock;
    public int phyAtk;
    public int phyDef;
    public int magAtk;
    public int magDef;
    public int critPercent;
    public int critDamagePercent;

    public ItemAttr()
    {

    }

    public ItemAttr(int item_id)
    {
        itemID = item_id;
        GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(item_id);
        // The goods row supplies both the base attribute row and the item type that the quality
        // lookup uses.
        goodBaseAttr = EquipConfigData.getInstance().getGoodsAttrById(goods.BaseAttr);
        itemType = ((ItemType)goods.Type);
        // itemType is set first because resetQualitlyPercent passes it to the config lookup; the
        // item starts at quality One and strengthen level 1.
        resetQualitlyPercent(QualityType.One);
        resetStrengthenPercent(1);
        update();
    }

    public int Hp
    {
        get { return hp; }
        set { hp = value; }
    }

    public int Mp
    {
        get { return mp; }
        set { mp = value; }
    }

    public int Block
    {
        get { return block; }
        set { block = value; }
    }

    public int PhyAtk
    {
        get { return phyAtk; }
        set { phyAtk = value; }
    }

    public int PhyDef
    {
        get { return phyDef; }
        set { phyDef = value; }
    }

    public int MagAtk
    {
        get { return magAtk; }
        set { magAtk = value; }
    }

    public int MagDef
    {
        get { return magDef; }
        set { magDef = value; }
    }

    public int CritPercent
    {
        get { return critPercent; }
        set { critPercent = value; }
    }

    public int CritDamagePercent
    {
        get { return critDamagePercent; }
        set { critDamagePercent = value; }
    }

    public int RegainHp
    {
        get { return regainHp; }
        set { regainHp = value; }
    }

    public int RegainMp
    {
        get { return regainMp; }
        set { regainMp = value; }
    }

    public int RegainBlock
    {
        get { return regainBlock; }
        set { regainBlock = value; }
    }

    public void updateQualityLv(QualityType lv)
    {
        // Each update method refreshes only its own percentage and then recomputes every stat, so
        // the other percentage keeps its value.
        resetQualitlyPercent(lv);
        update();
    }

    public void updateStrengthenLv(int lv)
    {
        resetStrengthenPercent(lv);
        update();
    }

    public void update()
    {
        // Without a base attribute row nothing is computed, and the stats keep their previous
        // values (0 for a new ItemAttr).
        if (goodBaseAttr != null)
        {
            Hp = calculate(goodBaseAttr.Hp);
            updateAttribute("attrHp", Hp);
            Mp = calculate(goodBaseAttr.Mp);
            updateAttribute("attrMp", Mp);
            Block = calculate(goodBaseAttr.Blk);
            updateAttribute("attrBlk", Block);
            PhyAtk = calculate(goodBaseAttr.Atk);
            updateAttribute("attrAtk", PhyAtk);
            CritDamagePercent = calculate(goodBaseAttr.CritDmg);
            updateAttribute("attrCritDmg", CritDamagePercent);
            MagDef = calculate(goodBaseAttr.MagDef);
            updateAttribute("attrMagDef", MagDef);
            CritPercent = calculate(goodBaseAttr.Crit);
            updateAttribute("attrCrit", CritPercent);
            RegainHp = calculate(goodBaseAttr.RegainHp);
            updateAttribute("attrRegainHp", RegainHp);
            RegainMp = calculate(goodBaseAttr.RegainMp);
            updateAttribute("attrRegainMp", RegainMp);
            MagAtk = calculate(goodBaseAttr.MagAtk);
            updateAttribute("attrMagAtk", MagAtk);
            PhyDef = calculate(goodBaseAttr.Def);
            updateAttribute("attrDef", PhyDef);
            RegainBlock = calculate(goodBaseAttr.RegainBlock);
            updateAttribute("attrRegainBlock", RegainBlock);
        }
    }

    public void updateAttribute(string key, int value)
    {
        // Zero values are neither added nor written, so an entry keeps its last nonzero value, and
        // a stat that has only ever been 0 has no entry.
        if (value != 0)
        {
            // Entries are found by key, so repeated updates overwrite the same entry instead of
            // adding duplicates.
            Attribute attr = attrList.Find((obj) => obj.Type == key);
            if (attr != null)
            {
                attr.Value = value;
            }
            else
            {
                attrList.Add(new Attribute(key, value));
            }
        }
    }

    //根据品质重置品质加成的百分比
    public void resetQualitlyPercent(QualityType lv)
    {
        qualitlyPercent = EquipConfigData.getInstance().getQualityPercent(itemType, lv);
    }

    //根据强化等级重置强化加成的百分比
    public void resetStrengthenPercent(int lv)
    {
        GoodsStrengthenConfigLvRangeStrengthen tr = EquipConfigData.getInstance().getStrengthenConfigByLv(lv);
        // A level with no config entry keeps the previous strengthenPercent.
        if (tr != null)
        {
            strengthenPercent = tr.PromoteAttr;
        }
    }

    //根据装备属性，品质，强化等级调整装备属性
    public int calculate(int attr)
    {
        // Each percentage adds its excess over 100 as a share of attr, and integer division
        // truncates each term toward zero. Attr 50 with quality 120 and strengthen 110 gives 50 +
        // 10 + 5 = 65. Attr 7 with quality 115 and strengthen 100 gives 7 + 1 + 0 = 8. Both
        // percentages at 100 return attr unchanged.
        return attr + attr * (qualitlyPercent - 100) / 100 + attr * (strengthenPercent - 100) / 100;
    }

    public string toString()
    {
        return string.Empty;
    }
}
