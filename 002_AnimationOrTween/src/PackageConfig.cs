/*
 * Loads the package table from XML into a lazily created shared instance and finds packages by Id.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class PackageConfig
{

    private static PackageConfig instance;
    Schemas.PackageConfig config;

    /// <summary>
    /// Public, so new PackageConfig() rereads the file into a separate object that getInstance does
    /// not return.
    /// </summary>
    public PackageConfig()
    {
        load();
    }
    public static PackageConfig getInstance()
    {
        if (instance == null)
        {
            instance = new PackageConfig();
        }
        return instance;
    }
    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/PackageConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.PackageConfig));
        config = xml.Deserialize(istream) as Schemas.PackageConfig;
    }

    public Schemas.PackageConfigPackage findById(int id)
    {
        // Returns the first package with the Id, or null.
        return System.Array.Find(config.Package, obj => obj.Id == id);
    }
}
