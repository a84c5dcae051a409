/*
 * Parses the hero table and the per-level base attribute table in the constructor of a lazily
 * created shared instance. Heroes are found by id, attribute percentages by id, and base
 * attributes by level, each returning the first match or null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Schemas;
using UnityEngine;

public class HeroConfigData
{
	private static HeroConfigData instance;
    private Schemas.HeroConfig config;
    private HeroBaseAttrConfig baseAttrConfig;

	private HeroConfigData()
	{
		this.load();
	}

	public void load()
	{
		XmlDocument xmlDoc = Config.getLocalXmlDoc("/data/HeroConfig.xml");
		MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(Schemas.HeroConfig));
		this.config = xmlSerializer.Deserialize(stream) as Schemas.HeroConfig;
		// The second file is parsed only after the first one has been assigned, and both fields
		// must be set before any lookup is made.
		xmlDoc = Config.getLocalXmlDoc("/data/HeroBaseAttrConfig.xml");
		stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
		xmlSerializer = new XmlSerializer(typeof(HeroBaseAttrConfig));
		this.baseAttrConfig = xmlSerializer.Deserialize(stream) as HeroBaseAttrConfig;
	}

	public static HeroConfigData getInstance()
	{
		if (HeroConfigData.instance == null)
		{
			HeroConfigData.instance = new HeroConfigData();
		}
		return HeroConfigData.instance;
	}

	public HeroConfigHeros getHeroById(int id)
	{
		// Hero ids are stored as strings, so the int is turned into text first. 7 matches "7" but
		// not "07".
		return Array.Find(this.config.Heros, (HeroConfigHeros pHero) => pHero.Id == id.ToString());
	}

	public HeroConfigBaseAttrPercent getBaseAttrPercentById(int id)
	{
		return Array.Find(config.BaseAttrPercent, (HeroConfigBaseAttrPercent pBaseAttrPercent) => pBaseAttrPercent.Id == id);
	}

	/// <summary>
	/// Only an exact level matches; there is no fallback to a nearby level when a level is missing
	/// from the table.
	/// </summary>
	public HeroBaseAttrConfigHeroBaseAttr getHeroAttrByLV(int lv)
	{
		return Array.Find(baseAttrConfig.HeroBaseAttr, (HeroBaseAttrConfigHeroBaseAttr baseAttr) => baseAttr.Lv == lv);
	}
}
