/*
 * Loads the package-center table once into a shared instance and serves each package type's
 * content list, or one day's entry from that list. getPackContentByType finds the package by Type,
 * and getPackContentByTypeAndDay indexes into the list it returns by day.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class PackCenterConfigData
{
    private static  PackCenterConfigData instance;

    Schemas.PackageCenterConfig config;

    private PackCenterConfigData()
    {
       this.load();
    }

    public static PackCenterConfigData getInstance()
    {
        if(instance == null)
        {
            instance = new PackCenterConfigData();
        }
        return instance;
    }

    void Start()
    {
    }

    void Update()
    {
    }


    private void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/PackageCenterConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.PackageCenterConfig));
        config = xml.Deserialize(istream) as Schemas.PackageCenterConfig;
    }


    /// <summary>
    /// Returns the package's own Content array rather than a copy, so changes by a caller show in
    /// later lookups. Returns null for an unknown type.
    /// </summary>
    public Schemas.PackageCenterConfigPackageContent[] getPackContentByType(int type)
    {
        Schemas.PackageCenterConfigPackage pack = System.Array.Find(config.Package, obj => obj.Type == type);
        return pack != null ? pack.Content : null;
    }

    /// <summary>
    /// day is 1-based: day 1 reads index 0. Day 0, or a day past the list length, throws
    /// IndexOutOfRangeException, while an unknown type gives null.
    /// </summary>
    public Schemas.PackageCenterConfigPackageContent getPackContentByTypeAndDay(int type, int day)
    {
        Schemas.PackageCenterConfigPackageContent pContent = null;
        Schemas.PackageCenterConfigPackageContent[] pContents = getPackContentByType(type);

        if(pContents != null)
        {
            pContent = pContents[day - 1];
        }
        return pContent;
    }
}
