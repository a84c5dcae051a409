using UnityEngine;
using System;
using System.Globalization;
using System.Text;
using System.Xml;

/// <summary>
/// Client version, update server address and the XML and script-parameter helpers the config
/// tables use.
/// </summary>
public class Config
{
	public static string version = "1.0";
	public static float version_value = 1.0f;

	/// <summary>
	/// Update server base URL without a trailing "/"; GAME_RES_URL overrides the loopback default.
	/// </summary>
	public static string res_url
	{
		get {
			string url = Environment.GetEnvironmentVariable("GAME_RES_URL");
			return string.IsNullOrEmpty(url) ? "http://127.0.0.1:8080" : url;
		}
	}

	/// <summary>
	/// path is "/data/X.xml" or "/dat/X.xml", relative to the unpacked resources in the persistent
	/// folder.
	/// </summary>
	public static XmlDocument getLocalXmlDoc(string path)
	{
		return loadXmlDoc(Application.persistentDataPath + path);
	}

	public static XmlDocument getStreamAssetsXmlDoc(string path)
	{
		return loadXmlDoc(Application.dataPath + "/StreamingAssets" + path);
	}

	private static XmlDocument loadXmlDoc(string filename)
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.Load(filename);
		return doc;
	}

	public static string ConvertXmlToString(XmlDocument doc)
	{
		return doc.OuterXml;
	}

	public static byte[] StringToUTF8ByteArray(string text)
	{
		return new UTF8Encoding(false).GetBytes(text);
	}

	/// <summary>
	/// Full type name as Type.ToString() writes it ("System.Single", "UnityEngine.Vector3"),
	/// looked up in every loaded assembly; null when unknown.
	/// </summary>
	public static Type findType(string typeName)
	{
		Type t = Type.GetType(typeName);
		if (t != null)
			return t;
		foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
			t = asm.GetType(typeName);
			if (t != null)
				return t;
		}
		return null;
	}

	/// <summary>
	/// Numbers use the invariant culture; vectors are "x,y" or "x,y,z".
	/// </summary>
	public static object stringToObject(Type t, string s)
	{
		if (t == typeof(string))
			return s;
		if (t == typeof(Vector2) || t == typeof(Vector3)) {
			string[] p = s.Split(',');
			float x = float.Parse(p[0], CultureInfo.InvariantCulture);
			float y = float.Parse(p[1], CultureInfo.InvariantCulture);
			if (t == typeof(Vector2))
				return new Vector2(x, y);
			return new Vector3(x, y, float.Parse(p[2], CultureInfo.InvariantCulture));
		}
		return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Inverse of stringToObject.
	/// </summary>
	public static string objectToString(object o)
	{
		if (o is Vector2) {
			Vector2 v = (Vector2)o;
			return string.Format(CultureInfo.InvariantCulture, "{0},{1}", v.x, v.y);
		}
		if (o is Vector3) {
			Vector3 v = (Vector3)o;
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
		}
		return Convert.ToString(o, CultureInfo.InvariantCulture);
	}
}
