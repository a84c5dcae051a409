/*
 * Keeps one shared table of loaded AssetBundles keyed by file name, each entry with a load state
 * and a reference count. A bundle requested by several callers, or listed as a dependency of
 * several bundles, is loaded once and unloaded only when its last reference is released.
 * LoadResource (a coroutine using WWW) and LoadResourceImmediate (synchronous, from file bytes)
 * first walk the dependency list for the URL, adding or reusing entries. They then load or reuse
 * the main bundle and hand back its mainAsset. GetResource reads an already loaded entry without
 * changing counts, and UnloadDependencies releases one reference on each dependency.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// AssetBundleManager
/// 管理各个包含AssetBundle的类，记录起引用计数
/// 并负责卸载AssetBundle
/// </summary>

public class AssetBundleManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference, set by the constructor and cleared in OnDestroy so a destroyed manager
    /// is not handed out.
    /// </summary>
    private static AssetBundleManager instance;

    /// <summary>
    /// Records whichever instance the engine constructs as the current singleton, including the one
    /// created by AddComponent in Instance().
    /// </summary>
    public AssetBundleManager()
    {
        instance = this;
    }

    /// <summary>
    /// Suffix appended to bundle names when building request URLs and file paths.
    /// </summary>
    private static string extensionName = ".assetbundle";

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Returns the cached instance. When none is cached and no object named AssetBundleManager
    /// exists in the scene, it creates one, marks it to survive scene loads and attaches this
    /// component.
    /// </summary>
    public static AssetBundleManager Instance()
    {
        if (instance == null)
        {
            GameObject instObj = GameObject.Find("AssetBundleManager");
            if (instObj == null)
            {
                instObj = new GameObject("AssetBundleManager");
                DontDestroyOnLoad(instObj);
                instance = instObj.AddComponent<AssetBundleManager>();
            }
        }
        return instance;
    }

    /// <summary>
    /// Entry of the bundle table holding the load state, the loaded bundle and how many callers
    /// hold it. A new entry starts at one reference, which counts the load that created it.
    /// </summary>
    private class AssetBundleItem
    {
        public State state;
        public AssetBundle assetBundle;

        private int referenceCount = 1;

        public int ReferenceCount
        {
            get { return referenceCount; }
        }

        public void ReferenceIncrement()
        {
            referenceCount++;
        }

        /// <summary>
        /// Drops one reference. When the count reaches exactly zero, the bundle is unloaded with
        /// Unload(false), which frees the bundle data but leaves objects already loaded from it
        /// alive. The field is then cleared so a further call cannot unload it twice.
        /// </summary>
        public void ReferenceDecrease()
        {
            referenceCount--;
            if (referenceCount == 0)
            {
                if (assetBundle != null)
                {
                    assetBundle.Unload(false);
                    assetBundle = null;
                }
            }
        }
    }

    /// <summary>
    /// Receives progress in the range 0..1, plus bytes received and the reported total size.
    /// </summary>
    public delegate void ProgressUpdate(float progress, int downloadedSize, int totalSize);
    /// <summary>
    /// Coroutine that downloads url and reports progress each frame. It then saves the bytes as
    /// update.zip in temporaryCachePath, passes that file to ZipUtil.Unzip with persistentDataPath
    /// as target, and deletes the zip. On a download error it stops without a final callback.
    /// </summary>
    public static IEnumerator downloadAndUnzip(string url,ProgressUpdate listener = null)
    {
        var www = new WWW(url);
        while (!www.isDone)
        {
            if (listener != null)
            {
                // Progress is scaled by 0.99 so that 1.0 is only reported after extraction; a
                // finished download reads 0.99 until the final call below.
                listener(www.progress * 0.99f,www.bytesDownloaded,www.size);
            }
            yield return 0;
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            yield break;
        }
        // Sizes are captured here because the final progress call runs after www has been
        // disposed.
        int downloaded = www.bytesDownloaded;
        int size = www.size;
        //保存文件           
        string path = Application.temporaryCachePath + "/update.zip";
        
        FileStream fs = File.Create(path);
        fs.Write(www.bytes, 0, www.bytes.Length);
        fs.Flush();
        fs.Close();

        www.Dispose();
        www = null;

        //解压文件
        Debug.Log("unzip:" + Application.persistentDataPath);
        ZipUtil.Unzip(path, Application.persistentDataPath);
        File.Delete(path);
        if (listener != null)
        {
            listener(1.0f,downloaded,size);
        }
    }

    private static WWW WWW(string url)
    {
        WWW ww = null;
        if (url.IndexOf("file://") == 0 || url.IndexOf("http://") == 0)
        {
            ww = new WWW(url + extensionName);
        }
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ww = new WWW("file://" + Application.persistentDataPath + "/AssetBundles/" + url + extensionName);
        }
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            ww = new WWW("file://" + Application.dataPath + "/../AssetBundles/" + url + extensionName);
        }
        return ww;
    }

    /// <summary>
    /// Resolves a bundle name to a file path. On mobile, a copy in persistentDataPath/AssetBundles
    /// is used when it exists; otherwise a jar:file path into the package's assets folder is built.
    /// Elsewhere a relative path is used, so "ui/main" with ".assetbundle" becomes
    /// "AssetBundles/ui/main.assetbundle".
    /// </summary>
    private static string GetWholePath(string url, string extensionName = "")
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            String str = Application.persistentDataPath + "/AssetBundles/" + url + extensionName;
            if (File.Exists(str))
            {
                url = str;
            }
            else
            {
                string basePath = "jar:file://" + Application.dataPath + "!/assets/";
                
                url = basePath + "AssetBundles/" + url + extensionName;
            }
        }
        else
        {
            url = "AssetBundles/" + url + extensionName;
        }
        return url;
    }

    public delegate void LoadAssetBundleFromMemoryCallBack(AssetBundle bundle);


    /// <summary>
    /// Coroutine that reads the bundle file fully into memory and creates the bundle
    /// asynchronously, waiting at most 1000 frames. A missing file ends it without calling
    /// callback. A timeout sets count to -1 as a marker, logs an error and also skips the callback.
    /// </summary>
    IEnumerator LoadAssetBundleFromMemory(string url, LoadAssetBundleFromMemoryCallBack callback)
    {
        url = GetWholePath(url, extensionName);
        if (!File.Exists(url))
            yield break;

        byte[] bs = File.ReadAllBytes(url);
        AssetBundleCreateRequest request = AssetBundle.CreateFromMemory(bs);

        int count = 0;
        while (!request.isDone)
        {
            yield return null;
            if (++count >= 1000)
            {
                count = -1;
                Debug.LogError("Load AssetBundle Fail: " + url);
                break;
            }
        }
        if (count != -1)
        {
            callback(request.assetBundle);
        }
    }

    /// <summary>
    /// Synchronous counterpart: returns null when the resolved file does not exist, otherwise
    /// creates the bundle from its bytes within the same call.
    /// </summary>
    static AssetBundle LoadAssetBundleFromMemoryImmediate(string url)
    {
        url = GetWholePath(url, extensionName);
        if (!File.Exists(url))
            return null;
        byte[] bs = File.ReadAllBytes(url);
        return AssetBundle.CreateFromMemoryImmediate(bs);
    }

    /// <summary>
    /// INIT and LOADING are transient states. FAIL is set just before an entry is removed from the
    /// table, so waiters still holding that entry see FAIL and give up.
    /// </summary>
    private enum State
    {
        INIT,
        LOADING,
        FAIL,
        DONE
    }

    /// <summary>
    /// The table key is only the last path segment, so "a/hero" and "b/hero" share one entry.
    /// </summary>
    private string GenerateKey(string url)
    {
        return Path.GetFileName(url);
    }


    /// <summary>
    /// Bundle table keyed by GenerateKey, shared by both loaders and by the unload and lookup
    /// methods.
    /// </summary>
    Dictionary<string, AssetBundleItem> dictionaryItem = new Dictionary<string, AssetBundleItem>();

    /// <summary>
    /// Starts LoadResource with dependency loading on. The coroutine runs on this component, so it
    /// stops if this object is destroyed.
    /// </summary>
    public void LoadResourceAtCoroutine(string url, onLoaded loaded)
    {
        StartCoroutine(LoadResource(url, true, loaded));
    }

    //just support single depenencies level
    public IEnumerator LoadResource(string url, bool loadDependencies = true, onLoaded loaded = null)
    {
        // Dependencies are processed one at a time before the main bundle. Each is either reused,
        // waiting while another coroutine is still loading it, or loaded and registered. A failed
        // dependency is dropped from the table and the main load still proceeds.
        if (loadDependencies)
        {
            string[] dependencies = ResourceDependenciesHandler.GetResourceDependencies(url);
            if (dependencies != null && dependencies.Length > 0)
            {

                for (int i = 0; i < dependencies.Length; i++)
                {
                    string dependenceUrl = dependencies[i];
                    string key = GenerateKey(dependenceUrl);
                    AssetBundleItem referenceItem;
                    if (dictionaryItem.TryGetValue(key, out referenceItem))//如果资源之前已经加载过了，直接增加引用计数，避免重复加载
                    {
                        // Another coroutine registered this entry and is mid-load, so this polls
                        // once per frame until it leaves LOADING. Only a DONE entry gains a
                        // reference, so a failed one is not counted.
                        while (referenceItem.state == State.LOADING)
                        {
                            yield return null;
                        }
                        if (referenceItem.state == State.DONE)
                            referenceItem.ReferenceIncrement();
                    }
                    else//第一次加载
                    {
                        referenceItem = new AssetBundleItem();
                        referenceItem.state = State.INIT;
                        // The entry is added before the request is yielded so that concurrent
                        // loads of the same key find it and wait instead of starting a second
                        // download.
                        dictionaryItem.Add(key, referenceItem);

                        WWW www = WWW(dependenceUrl);
                        referenceItem.state = State.LOADING;
                        yield return www;
                        AssetBundle dependenceAssetBundle = www.assetBundle;
                        if (dependenceAssetBundle != null)
                        {
                            referenceItem.state = State.DONE;
                            referenceItem.assetBundle = dependenceAssetBundle;
                            Debug.Log("loaded dependence, main url: " + url + ", dependence url: " + dependenceUrl);
                        }
                        else
                        {
                            referenceItem.state = State.FAIL;
                            dictionaryItem.Remove(key);
                            Debug.Log("Couldnt load dependence, main url: " + url + ", dependence url: " + dependenceUrl);
                        }
                    }
                }
            }
        }

        // For the main bundle, an existing entry is waited on and reused with one more reference.
        // Otherwise a new entry is registered and loaded, and on success it keeps its initial
        // count of one.
        string mainKey = GenerateKey(url);
        AssetBundleItem item = null;
        if (dictionaryItem.TryGetValue(mainKey, out item))
        {
            item = dictionaryItem[mainKey];

            while (item.state == State.LOADING)
            {
                yield return null;
            }
            // A non-DONE entry ends the coroutine without invoking loaded, so callers get no
            // callback on failure.
            if (item.state != State.DONE)
                yield break;

            item.ReferenceIncrement();

            if (loaded != null)
            {
                UnityEngine.Object res = item.assetBundle.mainAsset;
                loaded(url, res);
            }
        }
        else
        {
            item = new AssetBundleItem();
            item.state = State.INIT;
            dictionaryItem.Add(mainKey, item);

            WWW main = WWW(url);
            item.state = State.LOADING;
            yield return main;

            Debug.Log("start load main resource: " + url);
            AssetBundle mainAssetBundle = main.assetBundle;
            if (mainAssetBundle != null)
            {
                item.state = State.DONE;
                item.assetBundle = mainAssetBundle;
                if (loaded != null)
                {
                    UnityEngine.Object res = item.assetBundle.mainAsset;
                    loaded(url, res);
                }

                Debug.Log("loaded main resource: " + url);
            }
            else
            {
                // Marking FAIL before removal lets coroutines waiting on this same entry object
                // stop polling.
                item.state = State.FAIL;
                dictionaryItem.Remove(mainKey);
                Debug.Log("Couldnt load main resource: " + url);
            }
        }
    }


    /// <summary>
    /// Synchronous version of LoadResource that uses LoadAssetBundleFromMemoryImmediate. It cannot
    /// wait, so a main entry found still loading is logged and null is returned. For dependencies
    /// found in the table, the count is incremented whatever their state. It returns the bundle's
    /// mainAsset, or null on any failure.
    /// </summary>
    public UnityEngine.Object LoadResourceImmediate(string url, bool loadDependencies = true)
    {
        if (loadDependencies)
        {
            string[] dependencies = ResourceDependenciesHandler.GetResourceDependencies(url);
            if (dependencies != null && dependencies.Length > 0)
            {

                for (int i = 0; i < dependencies.Length; i++)
                {
                    string dependenceUrl = dependencies[i];
                    string key = GenerateKey(dependenceUrl);
                    AssetBundleItem referenceItem;
                    if (dictionaryItem.TryGetValue(key, out referenceItem))
                    {
                        if (referenceItem.state != State.DONE)
                        {
                            Debug.Log("load dependence resource unfinished: " + url);
                        }
                        referenceItem.ReferenceIncrement();
                    }
                    else
                    {
                        referenceItem = new AssetBundleItem();
                        referenceItem.state = State.INIT;
                        dictionaryItem.Add(key, referenceItem);

                        referenceItem.state = State.LOADING;
                        AssetBundle dependenceAssetBundle = LoadAssetBundleFromMemoryImmediate(dependenceUrl);
                        if (dependenceAssetBundle != null)
                        {
                            referenceItem.state = State.DONE;
                            referenceItem.assetBundle = dependenceAssetBundle;
                            Debug.Log("loaded dependence, main url: " + url + ", dependence url: " + dependenceUrl);
                        }
                        else
                        {
                            referenceItem.state = State.FAIL;
                            dictionaryItem.Remove(key);
                            Debug.Log("Couldnt load dependence, main url: " + url + ", dependence url: " + dependenceUrl);
                        }
                    }
                }
            }
        }

        string mainKey = GenerateKey(url);
        AssetBundleItem item = null;
        if (dictionaryItem.TryGetValue(mainKey, out item))
        {
            item = dictionaryItem[mainKey];

            if (item.state != State.DONE)
            {
                Debug.Log("load main resource unfinished: " + url);
                return null;
            }
            item.ReferenceIncrement();

            return item.assetBundle.mainAsset;
        }
        else
        {
            item = new AssetBundleItem();
            item.state = State.INIT;
            dictionaryItem.Add(mainKey, item);

            item.state = State.LOADING;

            Debug.Log("start load main resource: " + url);
            AssetBundle mainAssetBundle = LoadAssetBundleFromMemoryImmediate(url);
            if (mainAssetBundle != null)
            {
                item.state = State.DONE;
                item.assetBundle = mainAssetBundle;
                Debug.Log("loaded main resource: " + url);
                return mainAssetBundle.mainAsset;
            }
            else
            {
                item.state = State.FAIL;
                dictionaryItem.Remove(mainKey);
                Debug.Log("Couldnt load main resource: " + url);
            }
            return null;
        }
    }

    /// <summary>
    /// Releases one reference on each listed dependency still in the table. Entries reaching zero
    /// have already unloaded their bundle and are removed. The main bundle's own entry is not
    /// touched here.
    /// </summary>
    public void UnloadDependencies(string url)
    {
        string[] dependencies = ResourceDependenciesHandler.GetResourceDependencies(url);
        if (dependencies != null)
        {
            for (int i = 0; i < dependencies.Length; i++)
            {
                string dependenceUrl = dependencies[i];
                string key = GenerateKey(dependenceUrl);
                AssetBundleItem referenceItem;
                if (dictionaryItem.TryGetValue(key, out referenceItem))
                {
                    referenceItem = dictionaryItem[key];

                    referenceItem.ReferenceDecrease();
                    if (referenceItem.ReferenceCount == 0)
                    {
                        dictionaryItem.Remove(key);
                        Debug.Log("unloaded dependence, main url: " + url + ", dependence url: " + dependenceUrl);
                    }
                }
            }
        }
    }

    public void UnloadResource(string url, bool unloadDependencies = true)
    {

    }

    /// <summary>
    /// Appends "$prefab" to the name before the lookup, so the key becomes the last segment plus
    /// that suffix.
    /// </summary>
    public UnityEngine.Object GetResourceWithPrefab(string url)
    {
        return GetResource(url + "$prefab");
    }

    /// <summary>
    /// Looks up an already loaded bundle without loading it or adding a reference. Returns null
    /// when the key is absent or the entry is not DONE.
    /// </summary>
    public UnityEngine.Object GetResource(string url)
    {
        string mainKey = GenerateKey(url);
        AssetBundleItem item = null;
        if (dictionaryItem.TryGetValue(mainKey, out item))
        {
            item = dictionaryItem[mainKey];

            if (item.state != State.DONE)
            {
                return null;
            }

            return item.assetBundle.mainAsset;
        }
        return null;
    }
}
