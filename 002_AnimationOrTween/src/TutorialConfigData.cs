/*
 * Loads the tutorial talk frames from local XML on the first getInstance and finds one by a linear
 * scan on its ID.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Singleton over TutorialConfig.xml. getGuideById returns the first talk frame with that id, or null.
/// </summary>
public class TutorialConfigData
{
    private static TutorialConfigData instance;
    Schemas.TutorialConfig attrConfig;

    private TutorialConfigData()
    {
        load();
    }

    /// <summary>
    /// Can be called again to replace the loaded frames; every caller shares the one instance.
    /// </summary>
    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/TutorialConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.TutorialConfig));
        attrConfig = xml.Deserialize(istream) as Schemas.TutorialConfig;
    }

    public static TutorialConfigData getInstance()
    {
        if (instance == null)
        {
            instance = new TutorialConfigData();
        }
        return instance;
    }

    public Schemas.TutorialConfigTalkFrame getGuideById(int id)
    {
        return System.Array.Find(attrConfig.TalkFrame, obj => obj.ID == id);
    }
}
