using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// Writes an object to a file as plain UTF-8 XML through XmlSerializer, and reads it back.
/// </summary>
public class XmlSaver
{
	public string SerializeObject(object pObject, Type ty)
	{
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
		new XmlSerializer(ty).Serialize(writer, pObject);
		writer.Flush();
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	public object DeserializeObject(string pXmlizedString, Type ty)
	{
		MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(pXmlizedString));
		return new XmlSerializer(ty).Deserialize(stream);
	}

	/// <summary>
	/// Replaces the file; the folder must exist.
	/// </summary>
	public void CreateXML(string fileName, string thisData)
	{
		File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
	}

	public string LoadXML(string fileName)
	{
		return File.ReadAllText(fileName, Encoding.UTF8);
	}

	public bool hasFile(string fileName)
	{
		return File.Exists(fileName);
	}
}
