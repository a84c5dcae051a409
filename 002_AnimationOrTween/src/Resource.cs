/*
 * Base for a downloadable item driven by repeated calls. load() starts a WWW request from RS_INIT.
 * While RS_LOADING, it moves to RS_LOADED when the request finishes or reports an error.
 * implement() then turns RS_LOADED into RS_FINI and returns true on that call, which subclasses
 * use as their signal to read the result and notify the callbacks queued in onLoadeds.
 */
using UnityEngine;
using System.Collections.Generic;


public class Resource {
    public string name;
    public string url;

    public ResourceStatus status;

    public WWW www;
    public string error;

    public int reference = 1;

    protected List<onLoaded> onLoadeds = new List<onLoaded>();

    public Resource() { }

    public Resource(string name, string url) {
        this.name = name;
        string basepath = ResourceLoader.getBasePath();
        // A trailing slash is trimmed so that joining with "/" gives a single separator; "data/"
        // plus "a.ogg" yields "data/a.ogg".
        if (basepath.EndsWith("/"))
            basepath = basepath.Substring(0, basepath.Length - 1);
        this.url = basepath + "/" + url;
        this.status = ResourceStatus.RS_INIT;
    }

    ~Resource() {
    }


    virtual protected WWW getWWW() {
        return new WWW(url);
    }


    public void load() {
        if (status == ResourceStatus.RS_INIT) {
            error = null;
            status = ResourceStatus.RS_LOADING;
            www = getWWW();
        }
        else if (status == ResourceStatus.RS_LOADING) {
            if (www.isDone) {
                status = ResourceStatus.RS_LOADED;
            }
            if (www.error != null) {
                status = ResourceStatus.RS_LOADED;
                error = www.error;
                UnityEngine.Debug.Log("Failed: " + name + ",url:" + url + ",error:" + error);
            }
        }
    }


    public void addLoadedDelegate(onLoaded cb) {
        if (cb == null) return;
        onLoadeds.Add(cb);
    }

    /// <summary>
    /// Returns true only on the call that sees RS_LOADED. An error is logged but still counts as
    /// finished.
    /// </summary>
    public virtual bool implement() {
        if (status == ResourceStatus.RS_LOADED) {
            if (error == null) {
            }
            else {
                UnityEngine.Debug.LogError("Load: " + name + ",error:" + error);
            }
            status = ResourceStatus.RS_FINI;
            return true;
        }
        return false;
    }



    public virtual void notifyLoaded(onLoaded cb) { }

    public virtual void clean() { }
}
