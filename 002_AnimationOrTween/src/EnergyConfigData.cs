/*
 * Lazily builds one shared EnergyConfigData whose constructor parses /data/EnergyConfig.xml, and
 * getRaw hands back that parsed object for callers to read.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Schemas;
using UnityEngine;

public class EnergyConfigData
{
    private static EnergyConfigData instance;
    private EnergyConfig config;

    public EnergyConfigData()
    {
        this.load();
    }

    public static EnergyConfigData getInstance()
    {
        if (instance == null)
        {
            instance = new EnergyConfigData();
        }
        return instance;
    }

    /// <summary>
    /// Calling load again replaces config with a fresh parse of the same file.
    /// </summary>
    public void load()
    {
        XmlDocument xmlDoc = Config.getLocalXmlDoc("/data/EnergyConfig.xml");
        MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(xmlDoc)));
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(EnergyConfig));
        this.config = xmlSerializer.Deserialize(stream) as EnergyConfig;
    }

    public EnergyConfig getRaw()
    {
        return this.config;
    }
}
