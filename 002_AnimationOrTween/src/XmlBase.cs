/*
 * Deserializes an XmlDocument into T by turning it into text and bytes through Config helpers and
 * running XmlSerializer over that stream.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
public class XmlBase 
{
    public static T Deserialize<T>(XmlDocument doc)
    {
        MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer mySerializer = new XmlSerializer(typeof(T));
        return (T)mySerializer.Deserialize(stream);
    }
}
