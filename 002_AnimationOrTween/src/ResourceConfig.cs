/*
 * Holds five resource version tables, each deserialized from its own XML file under /data, read
 * from streaming assets or from local storage as fromlocal selects. findResource searches the
 * tables in a fixed order (general, player, monster, effect, UI) and returns the first filter
 * whose url matches exactly. fromXml also records the schema location from the root element in the
 * static xsd field. serialize writes a table back out, declaring that value as the xsd prefix
 * namespace, so a load should happen before a save.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System;


public class ResourceConfig {

    /// <summary>
    /// Last schema reference recorded by fromXml. Each call that finds one overwrites it, so with
    /// several files loaded it reflects the last such file parsed.
    /// </summary>
    public static string xsd = string.Empty;

    public static Schemas.resourceVersion config = null;
    public static Schemas.resourceVersion playerConfig = null;
    public static Schemas.resourceVersion monsterConfig = null;
    public static Schemas.resourceVersion effectConfig = null;
    public static Schemas.resourceVersion uiConfig = null;


    /// <summary>
    /// Each flag selects one file and replaces only its matching static table; tables whose flag is
    /// false keep their previous value. A fromlocal value of true reads through
    /// Config.getStreamAssetsXmlDoc, and false reads through Config.getLocalXmlDoc.
    /// </summary>
    public static void loadFromLocal(bool resource = true, bool player = true, bool effect = true, bool monster = true, bool ui = true, bool fromlocal = false) {

        if (resource) {
            XmlDocument resourceVersionDoc = null;
            if (fromlocal) {
                resourceVersionDoc = Config.getStreamAssetsXmlDoc("/data/ResourceVersion.xml");
            }
            else {
                resourceVersionDoc = Config.getLocalXmlDoc("/data/ResourceVersion.xml");
            }
            config = fromXml(resourceVersionDoc);
        }
        

        if (ui) {
            XmlDocument resourceVersionDoc = null;
            if (fromlocal)
                resourceVersionDoc = Config.getStreamAssetsXmlDoc("/data/UIResourceVersion.xml");
            else
                resourceVersionDoc = Config.getLocalXmlDoc("/data/UIResourceVersion.xml");

            uiConfig = fromXml(resourceVersionDoc);
        }

        if (player) {
            XmlDocument resourceVersionDoc = null;
            if (fromlocal)
                resourceVersionDoc = Config.getStreamAssetsXmlDoc("/data/PlayerResourceVersion.xml");
            else
                resourceVersionDoc = Config.getLocalXmlDoc("/data/PlayerResourceVersion.xml");
            playerConfig = fromXml(resourceVersionDoc);
        }

        if (monster) {
            XmlDocument resourceVersionDoc = null;
            if (fromlocal)
                resourceVersionDoc = Config.getStreamAssetsXmlDoc("/data/MonsterResourceVersion.xml");
            else
                resourceVersionDoc = Config.getLocalXmlDoc("/data/MonsterResourceVersion.xml");
            monsterConfig = fromXml(resourceVersionDoc);
        }

        if (effect) {
            XmlDocument resourceVersionDoc = null;
            if (fromlocal)
                resourceVersionDoc = Config.getStreamAssetsXmlDoc("/data/EffectResourceVersion.xml");
            else
                resourceVersionDoc = Config.getLocalXmlDoc("/data/EffectResourceVersion.xml");

            effectConfig = fromXml(resourceVersionDoc);
        }
    }


    /// <summary>
    /// The document is converted back to a UTF-8 string and fed to XmlSerializer for the
    /// resourceVersion type, so it expects a resourceVersion root element.
    /// xsi:noNamespaceSchemaLocation is preferred over xmlns:xsd when choosing what to store in
    /// xsd.
    /// </summary>
    public static Schemas.resourceVersion fromXml(XmlDocument doc) {
        MemoryStream _stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer _serializer = new XmlSerializer(typeof(Schemas.resourceVersion));

        if (doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xsi:noNamespaceSchemaLocation")!=null)
            xsd = doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xsi:noNamespaceSchemaLocation").Value;
        else if(doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xmlns:xsd") != null)
            xsd = doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xmlns:xsd").Value;

        return _serializer.Deserialize(_stream) as Schemas.resourceVersion;
    }

    public static void serialize(Schemas.resourceVersion config, string filename) {

        // Creates or truncates the file. UTF8Encoding(false) writes no byte order mark, and Indent
        // makes the output multi-line.
        Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
        //Content Writer.
        Encoding encoding = new UTF8Encoding(false);
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.Encoding = encoding;
        XmlWriter writer = XmlWriter.Create(stream, settings);
        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
        ns.Add("xsd", xsd);
        ns.Add("xsi", "http://www.w3.org/2001/XMLSchema");

        XmlSerializer xs = new XmlSerializer(typeof(Schemas.resourceVersion));
        xs.Serialize(writer, config, ns);
        stream.Close();
        writer.Close();
    }

    /// <summary>
    /// Searches the general table first, then player, monster, effect and UI, so a url listed in
    /// several tables resolves to the earliest. Matching is exact string equality, and null is
    /// returned when no loaded table has the url.
    /// </summary>
    public static Schemas.resourceVersionFilter findResource(string url) {
        Schemas.resourceVersionFilter filter = null;
        if(config != null && config.filter!=null)
            filter = Array.Find(config.filter, obj => obj.url == url);

        if (filter == null) {
            filter = findPlayerResource(url);
            if (filter == null) {
                filter = findMonsterResource(url);
                if (filter == null) {
                    filter = findEffectResource(url);
                    if (filter == null) {
                        filter = findUIResource(url);
                    }
                }
            }

        }
        return filter;
        
    }

    /// <summary>
    /// Each table-specific finder returns null when its table was not loaded or has no filter
    /// array.
    /// </summary>
    public static Schemas.resourceVersionFilter findPlayerResource(string url) {
        if (playerConfig == null || playerConfig.filter == null)
            return null;
        return Array.Find(playerConfig.filter, obj => obj.url == url);
    }

    public static Schemas.resourceVersionFilter findMonsterResource(string url) {
        if (monsterConfig == null || monsterConfig.filter == null)
            return null;
        return Array.Find(monsterConfig.filter, obj => obj.url == url);
    }

    public static Schemas.resourceVersionFilter findEffectResource(string url) {
        if (effectConfig == null || effectConfig.filter == null)
            return null;
        return Array.Find(effectConfig.filter, obj => obj.url == url);
    }

    public static Schemas.resourceVersionFilter findUIResource(string url) {
        if (uiConfig == null || uiConfig.filter == null)
            return null;
        return Array.Find(uiConfig.filter, obj => obj.url == url);
    }




}
