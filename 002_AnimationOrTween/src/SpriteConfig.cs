/*
 * Loads sprite scripts from XML into a static list and finds them by id. Each sprite holds named,
 * timed elements, and each element has six fixed script slots that readAtom fills from the
 * matching child element. Unlike SkillConfig, there is no saving or editing, and elements keep
 * document order instead of being sorted by start time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class SpriteAtomTemplate
{
	/// <summary>
	/// Defaults to a start time of 0, an empty script name and no parameters, which is what an
	/// absent slot keeps.
	/// </summary>
	public float start_time;
	public string script_name=string.Empty;
	public List<KeyValuePair<string,object>> script_params=new List<KeyValuePair<string, object>>();
}
public class SpriteElemTemplate
{
	public float start_time;
	public string name=string.Empty;
	/// <summary>
	/// Every slot is created up front, so no slot is null even when its XML element is absent.
	/// </summary>
	public SpriteAtomTemplate base_action_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate base_effect_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate base_sound_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate track_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate trigger_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate hit_script=new SpriteAtomTemplate();
}
//技能表现脚本
public class SpriteTemplate
{
	public string id=string.Empty;
	public List<SpriteElemTemplate> elems=new List<SpriteElemTemplate>();
}
/// <summary>
/// Sprite scripts read from XML shaped as SkillConfig's, one level deeper:
/// root/sprite[@id]/elem[@name,@start_time]/&lt;slot&gt;[@start_time,@script_name,@script_param_&lt;key&gt;="Type||value"],
/// where a slot element is named after its SpriteElemTemplate field (base_action_script,
/// base_effect_script, base_sound_script, track_script, trigger_script, hit_script). An absent slot
/// stays empty.
/// </summary>
public class SpriteConfig
{
	/// <summary>
	/// Each loadSprite call replaces it as a whole; findSprite and getAllSprites read it.
	/// </summary>
	protected static List<SpriteTemplate> _spriteTemplates=new List<SpriteTemplate>();

	public static void loadSprite(string filename)
	{
		XmlDocument doc=Config.getLocalXmlDoc(filename);
		// Clearing comes first, so a load that throws on a missing attribute leaves only the
		// sprites read before the failure.
		_spriteTemplates.Clear();
		foreach(XmlNode spriteNode in doc.SelectNodes("root/sprite"))
		{
			SpriteTemplate spriteTemplate=new SpriteTemplate();
			spriteTemplate.id=spriteNode.Attributes.GetNamedItem("id").Value;
			// Only child elements named elem count; other children are not read.
			foreach(XmlNode elemNode in spriteNode.SelectNodes("elem"))
			{
				SpriteElemTemplate elemTemplate=new SpriteElemTemplate();
				elemTemplate.name=elemNode.Attributes.GetNamedItem("name").Value;
				elemTemplate.start_time=float.Parse(elemNode.Attributes.GetNamedItem("start_time").Value,System.Globalization.CultureInfo.InvariantCulture);
				// SelectSingleNode takes the first child with that name, so a duplicate slot
				// element is not read.
				readAtom(elemNode.SelectSingleNode("base_action_script"),elemTemplate.base_action_script);
				readAtom(elemNode.SelectSingleNode("base_effect_script"),elemTemplate.base_effect_script);
				readAtom(elemNode.SelectSingleNode("base_sound_script"),elemTemplate.base_sound_script);
				readAtom(elemNode.SelectSingleNode("track_script"),elemTemplate.track_script);
				readAtom(elemNode.SelectSingleNode("trigger_script"),elemTemplate.trigger_script);
				readAtom(elemNode.SelectSingleNode("hit_script"),elemTemplate.hit_script);
				spriteTemplate.elems.Add(elemTemplate);
			}
			_spriteTemplates.Add(spriteTemplate);
		}
	}

	/// <summary>
	/// Attributes are matched by name, so their order does not matter. Attributes other than
	/// start_time, script_name and the script_param_ ones are skipped. A parameter value without ||
	/// throws IndexOutOfRangeException.
	/// </summary>
	private static void readAtom(XmlNode atomNode,SpriteAtomTemplate atomTemplate)
	{
		if(atomNode==null)
			return;
		foreach(XmlAttribute item in atomNode.Attributes)
		{
			if(item.Name=="start_time")
			{
				atomTemplate.start_time=float.Parse(item.Value,System.Globalization.CultureInfo.InvariantCulture);
			}
			else if(item.Name=="script_name")
			{
				atomTemplate.script_name=item.Value;
			}
			else if(item.Name.StartsWith("script_param_"))
			{
				// Taking the substring after the prefix length keeps the rest, so
				// script_param_range gives range.
				string key=item.Name.Substring("script_param_".Length);
				string[] valueParams=item.Value.Split(new string[]{"||"},StringSplitOptions.None);
				Type valueType=Config.findType(valueParams[0]);
				atomTemplate.script_params.Add(new KeyValuePair<string,object>(key,Config.stringToObject(valueType,valueParams[1])));
			}
		}
	}

	public static SpriteTemplate findSprite(string id)
	{
		// Ids match ordinally and the first sprite wins. Returns null if no sprite matches or
		// nothing has been loaded.
		return _spriteTemplates.Find(obj=>obj.id==id);
	}

	public static SpriteTemplate[] getAllSprites()
	{
		// Returns a new array on each call, holding the same template objects.
		return _spriteTemplates.ToArray();
	}
}
