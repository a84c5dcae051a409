/*
 * Reads, edits and writes skill scripts kept in one static list. Each skill has an id and a list
 * of timed atoms, and each atom names a script plus typed parameters. Loading clears the list and
 * rebuilds it from root/skill elements, sorting each skill's atoms by start time. addSkill
 * replaces or adds entries, and saveSkills writes the list back in the attribute layout that
 * loadSkill reads. Parameters are stored as script_param_<key> attributes with values shaped
 * Type||value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using System.Globalization;

//技能脚本配置的原子脚本
public class SkillAtomTemplate
{
	public float start_time;//技能时间起
	public string name = string.Empty;//技能名字
	public string script_name=string.Empty;
	public List<KeyValuePair<string,object>> script_params=new List<KeyValuePair<string, object>>();//脚本参数
}
//技能脚本
public class SkillTemplate
{
	public string id=string.Empty;
	public List<SkillAtomTemplate> atoms=new List<SkillAtomTemplate>();
}
//技能配置脚本
public class SkillConfig
{
	/// <summary>
	/// Shared by all callers. Every load replaces its whole content, and saveSkills reorders it.
	/// </summary>
	protected static List<SkillTemplate> _skillTemplates=new List<SkillTemplate>();

	public static void loadSkillFromDisk(string filename)
	{
		XmlDocument doc=new XmlDocument();
		// With no resolver, the document's external references, such as DTDs, are not fetched
		// while loading.
		doc.XmlResolver=null;
		doc.Load(filename);

		loadSkill(doc);
	}
	public static void loadSkill(string filename)
	{
		XmlDocument doc=Config.getLocalXmlDoc(filename);
		loadSkill(doc);
	}
	public static void loadSkill(XmlDocument doc)
	{
		_skillTemplates.Clear();
		XmlNodeList nodeList = doc.SelectNodes("root/skill");
		//技能节点
		foreach(XmlNode skillNode in nodeList)
		{
			SkillTemplate skillTemplate=new SkillTemplate();
			// A skill element without an id attribute makes GetNamedItem return null, which throws
			// NullReferenceException. Atoms likewise need name, start_time and script_name
			// attributes.
			skillTemplate.id=skillNode.Attributes.GetNamedItem("id").Value;//记录技能id
			//技能元素节点
			foreach(XmlNode atomNode in skillNode.ChildNodes)
			{
					SkillAtomTemplate atomTemplate=new SkillAtomTemplate();
					atomTemplate.name=atomNode.Attributes.GetNamedItem("name").Value;
					// Parsed with the invariant culture, the same way saveSkills writes the value.
					atomTemplate.start_time=float.Parse(atomNode.Attributes.GetNamedItem("start_time").Value, CultureInfo.InvariantCulture);
					atomTemplate.script_name=atomNode.Attributes.GetNamedItem("script_name").Value;
					//技能元素属性节点
					foreach(XmlNode item in atomNode.Attributes)
					{
							if(item.Name.StartsWith("script_param_"))
							{
									// The key is everything after the prefix, so
									// script_param_speed yields the key speed.
									string key = item.Name.Substring("script_param_".Length,item.Name.Length-"script_param_".Length);
									// The value splits on ||, so "System.Single||2.5" gives a type
									// name and 2.5. A value without || throws
									// IndexOutOfRangeException at valueParams[1].
									string[] valueParams = item.Value.Split(new string[]{"||"},StringSplitOptions.None);
									Type valueType = Config.findType(valueParams[0]);
									object valueObject = Config.stringToObject(valueType,valueParams[1]);
									atomTemplate.script_params.Add(new KeyValuePair<string,object>(key,valueObject));
							}
					}
					skillTemplate.atoms.Add(atomTemplate);
			}
			// Atoms with start times 0.5, 0.0 and 1.2 become 0.0, 0.5, 1.2. List.Sort is not
			// stable, so atoms with equal times may change order.
			skillTemplate.atoms.Sort((x,y)=>x.start_time.CompareTo(y.start_time));
			_skillTemplates.Add(skillTemplate);
		}
	}

	public static SkillTemplate[] getAllSkills()
	{
		// Returns a new array, but the templates inside are the stored ones, so editing them
		// changes the stored skills.
		return _skillTemplates.ToArray();
	}
	public static void addSkill(SkillTemplate template)
	{
		// A template with an existing id replaces the first such entry. The new one goes to the
		// end of the list, not to the old position.
		SkillTemplate find=_skillTemplates.Find(obj=>obj.id==template.id);
		if(find!=null)
			_skillTemplates.Remove(find);

		_skillTemplates.Add(template);
	}

	public static SkillTemplate findSkill(string id)
	{
		return _skillTemplates.Find(obj=>obj.id==id);
	}
	public static void saveSkills(string filename)
	{
		XmlDocument doc = new XmlDocument();
		XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
		XmlElement root = doc.DocumentElement;
		// DocumentElement is still null here, so InsertBefore appends the declaration, and the
		// root element follows it.
		doc.InsertBefore(xmlDeclaration, root);
		XmlNode xmlRootNode = doc.CreateNode(XmlNodeType.Element,"root",string.Empty);
		doc.AppendChild(xmlRootNode);

		// Sorts the shared list in place, and ids compare as strings, so "10" comes before "9";
		// getAllSkills returns this order afterward.
		_skillTemplates.Sort((x,y)=>(x.id.CompareTo(y.id)));

		//技能节点
		foreach(SkillTemplate skillTemplate in  _skillTemplates)
		{
			XmlNode skillNode = doc.CreateNode(XmlNodeType.Element,"skill",string.Empty);
			XmlAttribute idAttribute=doc.CreateAttribute("id");
			idAttribute.Value= skillTemplate.id;
			skillNode.Attributes.Append(idAttribute);
			//添加技能元素节点
			foreach(SkillAtomTemplate atomTemplate in skillTemplate.atoms)
			{
					XmlNode atomNode= doc.CreateNode(XmlNodeType.Element,"atom",string.Empty);

					XmlAttribute nameAttribute = doc.CreateAttribute("name");
					nameAttribute.Value = atomTemplate.name;
					atomNode.Attributes.Append(nameAttribute);

					XmlAttribute startime = doc.CreateAttribute("start_time");
					// The decimal separator is a point on every device, so 1.5 is never written as
					// 1,5.
					startime.Value = atomTemplate.start_time.ToString(CultureInfo.InvariantCulture);
					atomNode.Attributes.Append(startime);

					XmlAttribute script_nameAttribut = doc.CreateAttribute("script_name");
					script_nameAttribut.Value = atomTemplate.script_name;
					atomNode.Attributes.Append(script_nameAttribut);

					foreach(KeyValuePair<string,object> kv in atomTemplate.script_params)
					{
							XmlAttribute attrAttribute = doc.CreateAttribute("script_param_"+kv.Key);
							// The type's full name, such as System.Single, goes before || so that
							// loadSkill can rebuild the value's type.
							attrAttribute.Value = kv.Value.GetType().ToString()+"||"+Config.objectToString(kv.Value);
							atomNode.Attributes.Append(attrAttribute);
					}
					skillNode.AppendChild(atomNode);
			}

			xmlRootNode.AppendChild(skillNode);
		}

		// Passing false leaves out the byte order mark, so the file starts directly with the XML
		// declaration.
		System.Text.UTF8Encoding utf8WithoutBom = new System.Text.UTF8Encoding(false);  

		if (File.Exists(filename))
		{
			File.Delete(filename);
		}
		StreamWriter writer = new StreamWriter(filename,false,utf8WithoutBom);
		doc.Save(writer);
		writer.Close();
		writer.Dispose(); 
	}
}
