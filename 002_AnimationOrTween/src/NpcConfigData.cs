/*
 * Loads the NPC table from XML once into a lazily created shared instance and finds NPC entries by
 * id. The constructor is private, so getInstance is the only way in, and load has run before any
 * lookup.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class NpcConfigData
{
    private static NpcConfigData instance;
    Schemas.NpcConfig attrConfig;

    private NpcConfigData()
    {
        load();
    }

    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/NpcConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.NpcConfig));
        attrConfig = xml.Deserialize(istream) as Schemas.NpcConfig;
    }

    public static NpcConfigData getInstance()
    {
        if (instance == null)
        {
            instance = new NpcConfigData();
        }
        return instance;
    }

    public Schemas.NpcConfigNpc findNpc(int id)
    {
        // Returns the first NPC whose Id matches, or null when none does.
        return System.Array.Find(attrConfig.Npc, obj => obj.Id == id);
    }
}
