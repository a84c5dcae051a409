/*
 * Holds the input-operation table, loaded once from XML into a shared instance, and looks up key
 * entries by the name of an operation status. Both key lookups first resolve the status by name
 * and then search that status's Key entries. They differ in whether a positive Delay is required.
 * A static helper parses "min,max" rocker ranges.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


public class OperatorConfigData
{
    private static OperatorConfigData instance = null;
    Schemas.OperateConfig configOper;
    private OperatorConfigData()
    {
        load();
    }

    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/OperateConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.OperateConfig));
        configOper = xml.Deserialize(istream) as Schemas.OperateConfig;
    }

    public static OperatorConfigData getInstance()
    {
        if (instance == null)
        {
            instance = new OperatorConfigData();
        }

        return instance;
    }

    /// <summary>
    /// String equality here is ordinal and case-sensitive. The first status with that name wins,
    /// and the result is null if none has it.
    /// </summary>
    public Schemas.OperateConfigStatus getRockStatusByName(string statusName)
    {
        return System.Array.Find(configOper.Status, status => status.StatusName == statusName);
    }

    public Schemas.OperateConfigStatusRocker getRockByStatusAndRock(string statusName, int rockerDirect)
    {
        Schemas.OperateConfigStatus status = getRockStatusByName(statusName);

        return null;
    }

    /// <summary>
    /// Returns an entry only when rock is 0 and the status exists. The entry is the first one
    /// matching both key and keyStutas whose Delay is above 0. Matching entries with a Delay of 0
    /// or less are passed over, so a later matching entry with a positive Delay can be returned
    /// instead. Any nonzero rock gives null.
    /// </summary>
    public Schemas.OperateConfigStatusKey getKeyByKeyAndKeyStutasAndRock(string statusName, string key, string keyStutas, int rock = 0)
    {
        Schemas.OperateConfigStatus status = getRockStatusByName(statusName);
        Schemas.OperateConfigStatusKey statusK = null;
        if (status != null && rock == 0)
        {
            for (int i = 0; i < status.Key.Length; i++)
            {
                if (status.Key[i].Key == key && status.Key[i].KeyStatus == keyStutas && status.Key[i].Delay > 0)
                {
                    statusK = status.Key[i];
                    break;
                }
            }
        }
        else
        {
        }
        return statusK;
    }

    /// <summary>
    /// Unlike the method above, this ignores Delay, so the first entry matching key and key status
    /// is returned even with a Delay of 0. Returns null when the status or the entry is missing.
    /// </summary>
    public Schemas.OperateConfigStatusKey getKeyByKeyAndKeyStutas(string statusName, string key, string keyStutas)
    {
        Schemas.OperateConfigStatus status = getRockStatusByName(statusName);
        Schemas.OperateConfigStatusKey statusK = null;

        if (status != null)
        {
            statusK = System.Array.Find(status.Key, statusKey => statusKey.Key == key && statusKey.KeyStatus == keyStutas);
        }
        return statusK;
    }

    /// <summary>
    /// Parses "min,max", so "0.2,0.8" gives 0.2 and 0.8. Input that does not split into exactly two
    /// parts leaves both values at 0. A part that is not a number throws FormatException. The
    /// decimal separator is a point on every device.
    /// </summary>
    public static void fromRockerMinMax(string str, out float min, out float max)
    {
        min = 0;
        max = 0;
        // A null str throws NullReferenceException here. An empty string splits into one part, so
        // it gives 0 and 0.
        string[] sArray = str.Split(',');
        if (sArray.Length != 2)
        {
            return;
        }
        min = float.Parse(sArray[0], System.Globalization.CultureInfo.InvariantCulture);
        max = float.Parse(sArray[1], System.Globalization.CultureInfo.InvariantCulture);
    }
}
