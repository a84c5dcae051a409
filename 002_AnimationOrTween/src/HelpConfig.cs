/*
 * Parses /data/HelpConfig.xml into a lazily created shared instance and finds help entries by
 * exact Name or Position, or returns all of them. Each search returns the first match or null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Schemas;
using UnityEngine;

public class HelpConfig
{
    private static HelpConfig instance;
    private Schemas.HelpConfig config;

    public HelpConfig()
    {
        this.load();
    }

    public static HelpConfig getInstance()
    {
        if (instance == null)
        {
            instance = new HelpConfig();
        }
        return instance;
    }

    public void load()
    {
        XmlDocument xmlDoc = Config.getLocalXmlDoc("/data/HelpConfig.xml");
        MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(Schemas.HelpConfig));
        this.config = xmlSerializer.Deserialize(stream) as Schemas.HelpConfig;
    }

    /// <summary>
    /// The stored array itself is returned, not a copy, so any change a caller makes to its
    /// elements is seen by later lookups.
    /// </summary>
    public HelpConfigContent[] GetAll()
    {
        return this.config.Content;
    }

    /// <summary>
    /// The comparison is an exact, case-sensitive string match, and when several entries share a
    /// name the first one listed wins.
    /// </summary>
    public HelpConfigContent getHelpConfigByName(string name)
    {
        return Array.Find(this.config.Content, (HelpConfigContent obj) => obj.Name == name);
    }

    public HelpConfigContent getHelpConfigByPosition(string position)
    {
        return Array.Find(this.config.Content, (HelpConfigContent obj) => obj.Position == position);
    }
}
