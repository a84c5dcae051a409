/*
 * Loads the quest table once, on the first getInstance, by turning the local XML document into a
 * UTF-8 stream for XmlSerializer, and answers id lookups by a linear scan of the matching array.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Singleton over TaskConfig.xml: story, growth and daily quests. The find methods return the first
/// entry with that id, or null.
/// </summary>
public class TaskConfigData
{
    private static TaskConfigData instance;
    Schemas.TaskConfig attrConfig;

    private TaskConfigData()
    {
        load();
    }

    /// <summary>
    /// Public, so a second call reloads the file and replaces the table that every caller sees
    /// through the shared instance.
    /// </summary>
    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/TaskConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.TaskConfig));
        attrConfig = xml.Deserialize(istream) as Schemas.TaskConfig;
    }

    public static TaskConfigData getInstance()
    {
        if (instance == null)
        {
            instance = new TaskConfigData();
        }
        return instance;
    }

    public Schemas.TaskConfigStory findStory(int id)
    {
        return System.Array.Find(attrConfig.Story, obj => obj.Id == id);
    }

    public Schemas.TaskConfigGrowUp findGrowUp(int id)
    {
        return System.Array.Find(attrConfig.GrowUp, obj => obj.Id == id);
    }

    public Schemas.TaskConfigDaily findDaily(int id)
    {
        return System.Array.Find(attrConfig.Daily, obj => obj.Id == id);
    }

    /// <summary>
    /// Returns the cached array itself, so changes a caller makes to it show up in later finds.
    /// </summary>
    public Schemas.TaskConfigStory[] getAllStory()
    {
        return attrConfig.Story;
    }

    public Schemas.TaskConfigGrowUp[] getAllGrowUp()
    {
        return attrConfig.GrowUp;
    }

    public Schemas.TaskConfigDaily[] getAllDaily()
    {
        return attrConfig.Daily;
    }
}
