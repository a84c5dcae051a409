/*
 * Parses /data/GroceriesConfig.xml when first asked for and answers lookups through three nested
 * levels: an entry by id, then a sub-entry by label type inside it, then a content row by id. Each
 * deeper lookup calls the one above it and returns null as soon as any level has no match.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Schemas;

public class GrocerisConfigData : MonoBehaviour {

	private static GrocerisConfigData instance;
	private GroceriesConfig config;
	
	/// <summary>
	/// The constructor does the parse, so getInstance builds this object with new and never
	/// attaches it to a GameObject.
	/// </summary>
	public GrocerisConfigData()
	{
		this.load();
	}
	public static GrocerisConfigData getInstance()
	{
		if(instance == null)
		{
			instance = new GrocerisConfigData();
		}
		return instance;
	}
	public void load()
	{
		XmlDocument xmlDoc = Config.getLocalXmlDoc("/data/GroceriesConfig.xml");
		
		MemoryStream stream = new MemoryStream( Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc) ) );
		XmlSerializer xmlSerializer = new XmlSerializer( typeof(GroceriesConfig) );
		this.config = xmlSerializer.Deserialize( stream ) as GroceriesConfig;
	}
	// 通过食材id查找食材
	public GroceriesConfigGroceries getGroceriesByGroceriesID(int id)
	{
		return Array.Find(this.config.Groceries,(GroceriesConfigGroceries groceri)=>
		{
			return groceri.Id == id;
		});
	}
	// 通过食材id和食材goodType查找食材
	public GroceriesConfigGroceriesGroceries getGroceriesByGroceriesIDAndGoodType(int groceriesID,int goodType)
	{
		GroceriesConfigGroceriesGroceries grocer = null;
		GroceriesConfigGroceries groceries = getGroceriesByGroceriesID(groceriesID);
		if(groceries!=null)
		{
			// goodType is compared with LabelType, and among sub-entries that share a label type
			// the first one in the file is returned.
			grocer = Array.Find(groceries.Groceries,(GroceriesConfigGroceriesGroceries grocerGrocer)=>
			{
				return grocerGrocer.LabelType == goodType;
			});
		}
		return grocer;
	}
	// 通过食材id食材Type和content_id查到content
	public GroceriesConfigGroceriesGroceriesContent getContentByGroceriesIDAndGoodTypeAndContentID(int groceriesID,int goodType,int contentID)
	{
		GroceriesConfigGroceriesGroceriesContent conten = null;
		GroceriesConfigGroceriesGroceries grocer = getGroceriesByGroceriesIDAndGoodType(groceriesID,goodType);
		if(grocer!=null)
		{
			// Content ids only need to be unique inside one sub-entry, because the search never
			// leaves the sub-entry found above.
			conten = Array.Find(grocer.Content,(GroceriesConfigGroceriesGroceriesContent conten1)=>
			{
				return conten1.Id == contentID;
			});
		}
		return conten;
	}
	// Use this for initialization
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{}
}
