using System.Collections.Generic;
using Schemas;
using UnityEngine;

public class ResourceLoader
{
    protected static ResourceLoader instance;
    /// <summary>
    /// Jobs still pending. Entries leave this list once loaded or finished.
    /// </summary>
    protected List<Resource> resources = new List<Resource>();
    /// <summary>
    /// Loaded resources, keyed by name, as served by getResource.
    /// </summary>
    protected Dictionary<string, Resource> loaded = new Dictionary<string, Resource>();

    public static ResourceLoader getInstance()
    {
        if (instance == null)
        {
            instance = new ResourceLoader();
        }

        return instance;
    }

    static public string getRawBasePathNoPrefex()
    {
        string path = UnityEngine.Application.persistentDataPath;
        return "" + path;
    }

    static public string getRawBasePath()
    {
        string path = UnityEngine.Application.persistentDataPath;
        return "file:///" + path;
    }

    static public string getBasePathNoPrefex()
    {
        string path = UnityEngine.Application.persistentDataPath;
        // For example, a persistentDataPath of /data/x gives /data/x/android.
        return "" + path+"/android";
    }

    static public string getBasePath()
    {
        string path = UnityEngine.Application.persistentDataPath;
        return "file:///" + path + "/android";
    }

    protected void addResource(Resource res)
    {
        resources.Add(res);
    }

    public void addOggResource(string name, string url, onLoaded cb, bool threeD=false, bool stream=false)
    {
        // A second request for a pending name only adds its callback to the existing job.
        var result = resources.Find(x => x.name == name);
        if (result != null)
        {
            result.addLoadedDelegate(cb);

            return;
        }

        Resource resource = new OggResource(name, url, threeD, false);
        resource.addLoadedDelegate(cb);

        addResource(resource);
    }

    public void removeAll()
    {
        // Cleans every loaded resource, whatever its reference count.
        foreach (var pair in loaded)
        {
            pair.Value.clean();
        }

        loaded.Clear();
    }

    public void remove(string name)
    {
        if (loaded.ContainsKey(name))
        {
            // Each call drops one reference. The resource is cleaned and forgotten once the count
            // reaches zero or below.
            loaded[name].reference -= 1;

            if (loaded[name].reference <= 0)
            {
                loaded[name].clean();
                loaded.Remove(name);
            }
        }
    }

    public Resource getResource(string name)
    {
        if (!loaded.ContainsKey(name))
        {
            return null;
        }

        return loaded[name];
    }

    public bool loadAll()
    {
        if (resources.Count == 0)
        {
            return true;
        }
        // Jobs still loading get load() again on every poll.
        var res_jobs = resources.FindAll(x => x.status == ResourceStatus.RS_INIT || x.status == ResourceStatus.RS_LOADING);
        foreach (var res in res_jobs)
        {
            res.load();
        }

        var res_loaded = resources.FindAll(x => x.status == ResourceStatus.RS_LOADED);

        // Iterates a FindAll copy, so removing from resources inside the loop is allowed. Each job
        // is added to loaded before its implement() runs.
        foreach (var res in res_loaded)
        {
            loaded.Add(res.name, res);
            res.implement();
            resources.Remove(res);
        }

        // Finished jobs are dropped without entering loaded.
        var res_jobs_fin = resources.FindAll(x => x.status == ResourceStatus.RS_FINI);

        foreach (var res in res_jobs_fin)
        {
            resources.Remove(res);
        }

        // True only when no jobs remain pending. Callers keep polling on false.
        if (resources.Count == 0)
        {
            return true;
        }

        return false;
    }
}
