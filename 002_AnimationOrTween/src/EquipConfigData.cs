/*
 * Holds the parsed equipment tables for goods, strengthening, making, refining and upgrading, and
 * answers lookups against them. The private constructor means getInstance is the only way in, and
 * the first call parses all five XML files before any lookup runs. Each lookup uses Array.Find, so
 * it returns the first matching row or null. The strengthen lookups share getStrengthenLvRange,
 * which picks the level band that a level falls in. The refine and spend tables are keyed by
 * quality type or by goods level.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Schemas;
using UnityEngine;

public class EquipConfigData
{
	private static EquipConfigData instance;
	private GoodsConfig goodsConfig;
	private GoodsStrengthenConfig strengthenConfig;
	private GoodsMakeConfig makeConfig;
	private GoodsRefineConfig refineConfig;
	private GoodsUpgradeConfig upgradeConfig;

	private EquipConfigData()
	{
		this.load();
	}

	/// <summary>
	/// The five files are parsed one after another, and a failure in any of them stops the load
	/// before the later tables are set.
	/// </summary>
	public void load()
	{
		XmlDocument xmlDoc = Config.getLocalXmlDoc("/data/GoodsConfig.xml");
		MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(GoodsConfig));
		this.goodsConfig = xmlSerializer.Deserialize(stream) as GoodsConfig;

		xmlDoc = Config.getLocalXmlDoc("/data/GoodsStrengthenConfig.xml");
		stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		xmlSerializer = new XmlSerializer(typeof(GoodsStrengthenConfig));
		this.strengthenConfig = xmlSerializer.Deserialize(stream) as GoodsStrengthenConfig;

		xmlDoc = Config.getLocalXmlDoc("/data/GoodsMakeConfig.xml");
		stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		xmlSerializer = new XmlSerializer(typeof(GoodsMakeConfig));
		this.makeConfig = xmlSerializer.Deserialize(stream) as GoodsMakeConfig;

		xmlDoc = Config.getLocalXmlDoc("/data/GoodsRefineConfig.xml");
		stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		xmlSerializer = new XmlSerializer(typeof(GoodsRefineConfig));
		this.refineConfig = xmlSerializer.Deserialize(stream) as GoodsRefineConfig;

		xmlDoc = Config.getLocalXmlDoc("/data/GoodsUpgradeConfig.xml");
		stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		xmlSerializer = new XmlSerializer(typeof(GoodsUpgradeConfig));
		this.upgradeConfig = xmlSerializer.Deserialize(stream) as GoodsUpgradeConfig;
	}

	public static EquipConfigData getInstance()
	{
		if (EquipConfigData.instance == null)
		{
			EquipConfigData.instance = new EquipConfigData();
		}
		return EquipConfigData.instance;
	}

	public GoodsConfigGoods getGoodsById(int id)
	{
		return Array.Find(goodsConfig.Goods, (GoodsConfigGoods pGoods) => pGoods.Id == id);
	}

	public GoodsConfigBaseAttr getGoodsAttrById(int id)
	{
		return Array.Find(goodsConfig.BaseAttr, (GoodsConfigBaseAttr pGoodsAttr) => pGoodsAttr.Id == id);
	}

	/// <summary>
	/// The level is raised by one before the search, so this returns the band that holds the next
	/// level; for strengthen_lv 4 it finds a band with LvMin ≤ 5 ≤ LvMax, such as 1–10.
	/// </summary>
	public GoodsStrengthenConfigLvRange getStrengthenLvRange(int strengthen_lv)
	{
		strengthen_lv++;
		return Array.Find(strengthenConfig.LvRange, (GoodsStrengthenConfigLvRange pLvRange) => (pLvRange.LvMin <= strengthen_lv && pLvRange.LvMax >= strengthen_lv));
	}

	/// <summary>
	/// For streng_lv 4 this takes the band that holds level 5 and the row with StrLv 5 inside it,
	/// or returns null when either is absent.
	/// </summary>
	public GoodsStrengthenConfigLvRangeStrengthen getStrengthenConfigByNextLv(int streng_lv)
	{
		GoodsStrengthenConfigLvRange strenget_range = getStrengthenLvRange(streng_lv);
		GoodsStrengthenConfigLvRangeStrengthen streng = null;
		if(strenget_range != null)
		{
			// The next level's row is looked up in the range that holds the next level.
			streng = Array.Find(strenget_range.StrengthenConfig, (GoodsStrengthenConfigLvRangeStrengthen pSterngthen) => pSterngthen.StrLv == streng_lv + 1);
		}
		return streng;
	}

	/// <summary>
	/// Passing streng_lv - 1 cancels the increment in getStrengthenLvRange, so level 5 searches the
	/// band that holds 5 and then the row with StrLv 5.
	/// </summary>
	public GoodsStrengthenConfigLvRangeStrengthen getStrengthenConfigByLv(int streng_lv)
	{
		// The level's own row lies in the range that holds the level itself.
		GoodsStrengthenConfigLvRange strenget_range = getStrengthenLvRange(streng_lv - 1);
		GoodsStrengthenConfigLvRangeStrengthen streng = null;
		if(strenget_range != null)
		{
			streng = Array.Find(strenget_range.StrengthenConfig, (GoodsStrengthenConfigLvRangeStrengthen pSterngthen) => pSterngthen.StrLv == streng_lv);
		}
		return streng;
	}

	/// <summary>
	/// The band comes from the next strengthen level, as in getStrengthenConfigByNextLv. Each spend
	/// row covers nine goods levels, Lv up to Lv+8, so goods_lv 23 matches a row with Lv 20 but not
	/// one with Lv 15.
	/// </summary>
	public GoodsStrengthenConfigLvRangeSpendBase getStrengthenSpendBaseByLv(int streng_lv, int goods_lv)
	{
		GoodsStrengthenConfigLvRange strenget_range = getStrengthenLvRange(streng_lv);
		return Array.Find(strenget_range.SpendBaseConfig, (GoodsStrengthenConfigLvRangeSpendBase pSpendBase) => pSpendBase.Lv <= goods_lv && (pSpendBase.Lv + 9) > goods_lv);
	}

	public int getQualityPercent(ItemType itemType, QualityType qualityType)
	{
		// The Type field is parsed as an integer and compared with the numeric value of itemType.
		// When no row exists for that item type the method returns 100.
		GoodsRefineConfigGoodsQuality quality_add = Array.Find(refineConfig.GoodsQuality, (GoodsRefineConfigGoodsQuality pQuality) => int.Parse(pQuality.Type) == (int)itemType);
		if (quality_add == null)
			return 100;
		return Array.Find(quality_add.QualityAdd, (GoodsRefineConfigGoodsQualityQualityAdd pQualityAdd) => pQualityAdd.Id == (int)qualityType).PromoteAttr;
	}

	public GoodsRefineConfigRefine getGoodsRefine(QualityType qualityType)
	{
		return Array.Find(refineConfig.RefineConfig, (GoodsRefineConfigRefine pRefine) => pRefine.Lv == (int)qualityType);
	}

	/// <summary>
	/// The nine-level window matches the one in getStrengthenSpendBaseByLv: goods_lv 28 matches Lv
	/// 20, while goods_lv 29 needs a row with a higher Lv.
	/// </summary>
	public GoodsRefineConfigSpendBase getGoodsSpendBaseConfig(int goods_lv)
	{
		return Array.Find(refineConfig.SpendBaseConfig, (GoodsRefineConfigSpendBase pSpendBase) => goods_lv >= pSpendBase.Lv && goods_lv < (pSpendBase.Lv + 9));
	}

	public GoodsMakeConfigGoods getMakeConfigById(int good_id)
	{
		return Array.Find(makeConfig.Goods, (GoodsMakeConfigGoods pMake) => pMake.Id == good_id);
	}

	/// <summary>
	/// This is the reverse of getMakeConfigById: it finds the recipe whose product (MakeGoods) is
	/// good_id rather than the recipe whose own Id is good_id.
	/// </summary>
	public GoodsMakeConfigGoods getUnMakeConfigById(int good_id)
	{
		return Array.Find(makeConfig.Goods, (GoodsMakeConfigGoods pMake) => pMake.MakeGoods == good_id);
	}

	public GoodsUpgradeConfigGoods getUpgradeConfigById(int good_id)
	{
		return Array.Find(upgradeConfig.Goods, (GoodsUpgradeConfigGoods pUpgrade) => pUpgrade.Id == good_id);
	}
}
