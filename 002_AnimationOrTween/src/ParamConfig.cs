/*
 * Loads named numeric parameters from XML once into a shared instance and returns a value by its
 * string ID.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class ParamConfig
{
    private static ParamConfig instance;
    Schemas.ParamConfig config;

    /// <summary>
    /// Public, so constructing directly rereads the file into a separate object from the one
    /// getInstance shares.
    /// </summary>
    public ParamConfig()
    {
        load();
    }
    public static ParamConfig getInstance()
    {
        if (instance == null)
        {
            instance = new ParamConfig();
        }
        return instance;
    }
    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/ParamConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.ParamConfig));
        config = xml.Deserialize(istream) as Schemas.ParamConfig;
    }

    /// <summary>
    /// A missing ID returns 0, the same as a parameter configured as 0, so callers cannot tell them
    /// apart. ID matching is ordinal and case-sensitive.
    /// </summary>
    public float getParamValue(string id)
    {
        Schemas.ParamConfigParams param = System.Array.Find(config.Params, obj => obj.ID == id);
        if (param != null)
        {
            return param.Value;
        }
        return 0;
    }
}
