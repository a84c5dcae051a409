/*
 * Builds an item's data from its goods config entry. The id constructor copies the config fields
 * through the property setters. When the config names a base attribute, it also loads that row and
 * creates an ItemAttr. The Quality and Strengthen setters then pass their levels to that ItemAttr,
 * which recalculates its stats. EquipInfo, PropsInfo and MaterialInfo only fix the stack count at
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Schemas;

public class ItemInfo : ItemBase{
		/************************* common attr *************************/
	
	public int id;
	public string name;
	public ItemType type;
	public int lv;
	public BackpackType bagType;
	private QualityType quality;
	public string icon;
	private int strengthen;
	public int baseAttrId;
	public int effectId;
	public bool split;
	public string explain;
	public int goldPrice;
	public int rmbPrice;
	/// <summary>
	/// Key fragments that getAttrName and getAttrValue match by substring; only the first two are
	/// used there.
	/// </summary>
	private string[] typeName = {"Hp","Mp","Blk","Atk","CritDmg","MagDef","Crit","RegainHp","RegainMp","MagAtk","Def","RegainBlock"};
	public int number;
    public int maxNum;
    public int expiry;
    public LocalType local;
    /*******装备栏按钮索引用******/
    public int equipedIndex;

    /************************* attr of this kind  of item *************************/
    public ItemAttr itemAttr;
    public GoodsConfigGoods goodConfig;
    public GoodsConfigBaseAttr goodBaseAttr;
    

    public ItemInfo()
	{
		
	}
	
	public ItemInfo(int item_id, int number = 1)
	{
        goodConfig = EquipConfigData.getInstance().getGoodsById(item_id);
        // BaseAttrId must be set before Quality and Strengthen below, because their setters touch
        // itemAttr only when it is nonzero.
        BaseAttrId = goodConfig.BaseAttr;
        if (BaseAttrId != 0)
        {
            goodBaseAttr = EquipConfigData.getInstance().getGoodsAttrById(goodConfig.BaseAttr);
            // itemAttr exists only for items that have a base attribute, and only when they are
            // built through this constructor.
            itemAttr = new ItemAttr(item_id);
        }
        Id = item_id;
        Name = goodConfig.Name;
      
        Type = (ItemType)(goodConfig.Type);
        Lv = goodConfig.Lv;
      
			
        BagType = (BackpackType)(goodConfig.BagType);
        // Assigned after itemAttr exists so the setter can update its quality percentage.
        Quality = (QualityType)goodConfig.Quality;
        
        // The setter stores a negative strengthen level as 0 before it reaches itemAttr.
        Strengthen = goodConfig.Strengthen;
        EffectId = goodConfig.SpecialEffect;
        BaseAttrId =  goodConfig.BaseAttr;
        
        Split = goodConfig.Split;
        Explain = goodConfig.Explain;
        
        GoldPrice = goodConfig.PriceGold;
        RmbPrice = goodConfig.PriceRmb;
        
        Icon = goodConfig.Icon;
        Number = number;

        MaxNumber = goodConfig.Stack;
        Local = LocalType.Backpack;
        // Starts at -1, which is not a valid index.
        EquipedIndex = -1;
	}

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public ItemType Type
    {
        get { return type; }
        set { type = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    public int Lv
    {
        get { return lv; }
        set { lv = value; }
    }


    public int Number
    {
        get { return number; }
        set { number = value; }
    }

    public int MaxNumber
    {
        get { return maxNum; }
        set { maxNum = value; }
    }

    public string Icon
    {
        get { return icon; }
        set { icon = value; }
    }

    public int BaseAttrId
    {
        get { return baseAttrId; }
        set { baseAttrId = value; }
    }

    public BackpackType BagType
    {
        set { bagType = value; }
        get { return bagType; }
    }


    public QualityType Quality{
		set {
			// The cast to int lets any value below 1, including 0 or a negative value, fall back
			// to One.
			if((int)value < 1){
				quality = QualityType.One;
			}else{
				quality = value;
			}
            // With a nonzero BaseAttrId this needs itemAttr, which only the id constructor
            // creates.
            if (BaseAttrId != 0)
            {
                itemAttr.updateQualityLv(quality);
            }
		}
		get { return quality;}
	}
	
	public int Strengthen{
		set{
			if(value < 0){
				strengthen = 0;
			}else{
				strengthen = value;
			}
            if (BaseAttrId != 0)
            {
                itemAttr.updateStrengthenLv(strengthen);
            }
        }
		get{
			return strengthen;
		}
	}
	
	public int EffectId{
		set{effectId = value;}
		get {return effectId;}
	}
	
	public bool Split{
		set{split = value;}
		get {return split;}
	}
	
	public string Explain{
		set{explain = value;}
		get {return explain;}
	}
	
	public int GoldPrice{
		set{goldPrice = value;}
		get {return goldPrice;}
	}
	
	public int RmbPrice{
		set{rmbPrice = value;}
		get {return rmbPrice;}
	}
	
	public LocalType Local{
		set{local = value;}
		get{return local;}
	}
	
	public int EquipedIndex{
		set{equipedIndex = value;}
		get{return equipedIndex;}
	}
	
	public string getAttrName(string id){
		string name = string.Empty;
		
		// Matches by substring, so any id containing 'Hp', such as 'attrRegainHp', gets the Hp
		// name; an id matching neither gets the fallback name.
		if(id.Contains(typeName[0])){
			/*HP*/
			name = "生命";
		}
		else if(id.Contains(typeName[1])){
			/*Mp*/
			name = "魔力";
		}else{
			
			name = "没有对应属性";
		}
		
		return name;
	}
	
	public int getAttrValue(string id){
		int value = 0;
		
		// Returns the raw config value, not the value in itemAttr adjusted for quality and
		// strengthen; it needs goodBaseAttr, which is loaded only when BaseAttrId is nonzero.
		if(id.Contains(typeName[0])){
			/*HP*/
			value = goodBaseAttr.Hp;
		}
		else if(id.Contains(typeName[1])){
			/*Mp*/
			value = goodBaseAttr.Mp;
		}else{
			
			value = 0;
		}
		
		return value;
	}
}

public class EquipInfo : ItemInfo {
	
	/// <summary>
	/// Builds the item from goods id 0 with a stack count of 1.
	/// </summary>
	public EquipInfo():base(0,1)
	{
        
    }
	
	public EquipInfo(int id):base(id,1)
	{
        
    }
}

public class PropsInfo : ItemInfo
{
    public PropsInfo(int id) : base(id, 1)
    {
    }
}

public class MaterialInfo : ItemInfo
{
    public MaterialInfo(int id) : base(id, 1)
    {
    }
}
