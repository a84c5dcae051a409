/*
 * Holds one static ResourceDependencies document whose entries map a bundle url to a ';'-separated
 * require list. In the editor it is read from the project's StreamingAssets XML, and GenerateFile
 * writes it back there. At runtime it is read through ResourceHelper.LoadXmlDoc.
 * GetResourceDependencies answers the loaders' lookups by a case-insensitive url match and
 * remembers each split list by the exact url string it was asked with.
 */
using Schemas;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class ResourceDependenciesHandler
{
    public delegate void Inited();

    private static ResourceDependencies document;

    private static string fileName = string.Empty;
    /// <summary>
    /// Keyed by the url exactly as passed in. Only lookups that found a non-empty require list are
    /// stored here.
    /// </summary>
    private static Dictionary<string, string[]> dependencyCache = new Dictionary<string, string[]>();

    static public void InitByEditor()
    {
        fileName = Application.dataPath + "/StreamingAssets/dat/ResourceDependencies.xml";
        if (File.Exists(fileName))
        {
            document = Deserialize(fileName);
        }
        // A missing file, or a deserialize that yields null, leaves an empty document, so Entrys
        // and GenerateFile still have an object to work on.
        if (document == null)
        {
            document = new ResourceDependencies();
        }
    }
    static public void Init(Inited callback = null)
    {
        // Unused assets are dropped and a collection is forced before the document is replaced.
        Resources.UnloadUnusedAssets();
        GC.Collect();
        string fileName = "/dat/ResourceDependencies.xml";
        // LoadXmlDoc passes the document straight to this lambda, so document is set and callback
        // has run before Init returns.
        ResourceHelper.LoadXmlDoc(fileName, (XmlDocument doc) =>
        {
            document = XmlBase.Deserialize<ResourceDependencies>(doc);
            if (callback != null)
            {
                callback();
            }
        });
    }

    static public void GenerateFile()
    {
        // Writes to the path that InitByEditor stores in the static fileName.
        Serialize(fileName);
    }
    static public ResourceDependenciesEntry[] Entrys
    {
        get { return document.Entry; }
        set { document.Entry = value; }
    }

    static ResourceDependencies Deserialize(string fileName)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(fileName);

        // The loaded XML is turned back into a string and then UTF-8 bytes, so XmlSerializer reads
        // it from an in-memory stream.
        MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer serializer = new XmlSerializer(typeof(ResourceDependencies));

        return serializer.Deserialize(stream) as ResourceDependencies;
    }
    static void Serialize(string fileName)
    {
        string path = Path.GetDirectoryName(fileName);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        Stream writer = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
        // UTF-8 without a byte-order mark, with indented output.
        Encoding encoding = new UTF8Encoding(false);
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.Encoding = encoding;
        XmlWriter xmlWrite = XmlWriter.Create(writer, settings);

        XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces(
        new[] {
                        new XmlQualifiedName("xsd", string.Empty), 
                        new XmlQualifiedName("xsi", "http://www.w3.org/2001/XMLSchema")});

        XmlSerializer serializer = new XmlSerializer(typeof(ResourceDependencies));
        serializer.Serialize(xmlWrite, document, nameSpace);

        writer.Close();
        xmlWrite.Close();
    }

    static public ResourceDependenciesEntry FindResourceEntry(string url)
    {
        // Compares both sides in lower case and returns the first match, or null when no entry
        // matches.
        return Array.Find<ResourceDependenciesEntry>(document.Entry, entry => { return entry.url.ToLower() == url.ToLower(); });
    }

    static public string[] GetResourceDependencies(string url)
    {
        string[] dependencies;
        if (!dependencyCache.TryGetValue(url, out dependencies))
        {
            ResourceDependenciesEntry entry = FindResourceEntry(url);
            if (entry != null && !string.IsNullOrEmpty(entry.require))
            {
                // For example, require "a;b" gives ["a", "b"], and that array is cached under url.
                dependencies = entry.require.Split(';');
                dependencyCache.Add(url, dependencies);
                return dependencies;
            }
        }
        else
            return dependencies;

        // Reached when there is no entry or its require is empty. Such misses are not cached, so
        // each later call searches the entries again.
        return null;
    }
}
