/*
 * Loads objects either from Resources or from AssetBundle files under persistentDataPath/android.
 * Opened bundles are cached by full path in one of two static lists, with a count of how often
 * each was requested. Instantiate looks up a url's dependency bundles through
 * ResourceDependenciesHandler and opens them before the main bundle, then passes the main asset to
 * the callback within the same call. The two Clearn methods unload every cached bundle in their
 * list and empty it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class ResourceReference
{
    public string url;
    public AssetBundle asset;
    /// <summary>
    /// Raised by one on each cache hit.
    /// </summary>
    public int reference;
}

public class ResourceHelper
{
    public static List<ResourceReference> cachedResources = new List<ResourceReference>();
    public static List<ResourceReference> autoCleanCachedResources = new List<ResourceReference>();

    static public void ClearnAllCachedResources()
    {
        for (int i = 0; i < cachedResources.Count; ++i)
        {
            if (cachedResources[i].asset != null)
                cachedResources[i].asset.Unload(false);
        }
        cachedResources.Clear();
    }

    static public void ClearnAllAutoCleanCachedResources()
    {
        for (int i = 0; i < autoCleanCachedResources.Count; ++i)
        {
            if (autoCleanCachedResources[i].asset != null)
                autoCleanCachedResources[i].asset.Unload(false);
        }
        autoCleanCachedResources.Clear();
    }

    static private AssetBundle loadFromFile(string full_url)
    {
        // A missing file gives null rather than an exception.
        if (!File.Exists(full_url))
            return null;

        Debug.Log(full_url);
        byte[] file = File.ReadAllBytes(full_url);
        // Reads the whole file and builds the bundle synchronously from memory.
        return AssetBundle.CreateFromMemoryImmediate(file);
    }

    static public UnityEngine.Object Load(string url, string ext = "prefab", bool resource_only = false)
    {
        if (resource_only)
            return Resources.Load(url);

        // For example, url "ui/btn" with ext "prefab" maps to
        // <persistentDataPath>/android/Resources/ui/btn$prefab.assetbundle.
        string full_url = ResourceLoader.getBasePathNoPrefex() + "/Resources/" + url + "$" + ext + ".assetbundle";

        var res = ResourceHelper.cachedResources.Find(obj => { return obj.url == full_url; });
        AssetBundle asset = null;
        if (res == null)
        {
            asset = loadFromFile(full_url);
            if(asset == null)
                return null;

            res = new ResourceReference();
            res.asset = asset;
            res.reference = 1;
            res.url = full_url;

            ResourceHelper.cachedResources.Add(res);
        }
        else
        {
            res.reference += 1;
            asset = res.asset;
        }
        // Returns the bundle's main asset, not an instance of it.
        return asset.mainAsset;
    }

    static public void Instantiate(string name, string url, onLoaded cb, bool auto_clean = false, bool resource_only = false, bool from_pool_first = true)
    {
        if (from_pool_first)
        {
            // A pooled object for this name and url is handed back without touching bundles.
            UnityEngine.Object tmp_go = ObjPool.get(name, url);
            if (tmp_go != null)
            {
                cb(name, tmp_go);
                return;
            }
        }

        if (resource_only)
        {
            // The callback receives whatever Resources.Load returns, including null.
            cb(name, Resources.Load(url));
            return;
        }

        string full_url = string.Empty;

        // This "Resources/<url>$prefab" form is also the key used to look up the dependency list.
        url = "Resources/" + url + "$prefab";

        string[] dependencies = ResourceDependenciesHandler.GetResourceDependencies(url);
        AssetBundle asset = null;
        if (dependencies != null)
        {
            for (int i = 0; i < dependencies.Length; ++i)
            {
                full_url = ResourceLoader.getBasePathNoPrefex() + "/" + dependencies[i] + ".assetbundle";
                ResourceReference res = null;
                // auto_clean selects which cache list, and so which Clearn method, owns the
                // bundle.
                if (auto_clean)
                {
                    res = ResourceHelper.autoCleanCachedResources.Find(obj => { return obj.url == full_url; });
                }
                else
                {
                    res = ResourceHelper.cachedResources.Find(obj => { return obj.url == full_url; });
                }
                if (res == null)
                {
                    // Dependency bundles are opened before the main bundle so that its
                    // cross-bundle references can resolve.
                    asset = loadFromFile(full_url);
                    res = new ResourceReference();
                    res.asset = asset;
                    res.reference = 1;
                    res.url = full_url;
                    if (auto_clean)
                    {
                        autoCleanCachedResources.Add(res);
                    }
                    else
                    {
                        ResourceHelper.cachedResources.Add(res);
                    }
                }
                else
                {
                    res.reference += 1;
                }
            }
        }

        full_url = ResourceLoader.getBasePathNoPrefex() + "/" + url + ".assetbundle";

        ResourceReference res2 = null;
        if (auto_clean)
        {
            res2 = autoCleanCachedResources.Find(obj => { return obj.url == full_url; });
        }
        else
        {
            res2 = ResourceHelper.cachedResources.Find(obj => { return obj.url == full_url; });
        }
        if (res2 == null)
        {
            asset = loadFromFile(full_url);
            if (asset == null)
            {
                // A missing main bundle reports null to the callback.
                cb(name, null);
                return;
            }
            res2 = new ResourceReference();
            res2.asset = asset;
            res2.reference = 1;
            res2.url = full_url;

            if (auto_clean)
            {
                autoCleanCachedResources.Add(res2);
            }
            else
            {
                ResourceHelper.cachedResources.Add(res2);
            }
            // The callback gets the main asset. Callers such as ResourceGroup clone it themselves.
            cb(name, asset.mainAsset);
        }
        else
        {
            res2.reference += 1;
            cb(name, res2.asset.mainAsset);
        }
    }

    static public void LoadMp3(string name, string url, onLoaded cb, bool threeD = false, bool stream = false)
    {
        // Resources is tried first. Otherwise the request goes to ResourceLoader, which either
        // queues an Ogg job or notifies from an already loaded resource.
        UnityEngine.Object file = Resources.Load(url);
        if (file == null)
        {
            var res = ResourceLoader.getInstance().getResource(name);
            if (res == null)
            {
                ResourceLoader.getInstance().addOggResource(name, url, cb, threeD, stream);
            }
            else
            {
                res.notifyLoaded(cb);
            }
        }
        else
        {
            cb(name, file);
            file = null;
        }
    }

    public delegate void XmlDocLoaded(System.Xml.XmlDocument doc);
    static public void LoadXmlDoc(string fileName, XmlDocLoaded loaded)
    {
        // Synchronous: the callback runs before LoadXmlDoc returns.
        loaded(Config.getLocalXmlDoc(fileName));
    }
}
