/*
 * Loads an audio clip through the base Resource WWW flow, with the URL rooted at ResourceLoader's
 * raw base path, and hands the clip to every queued onLoaded callback once the download completes.
 */
using UnityEngine;

public class OggResource : Resource {
    protected bool threeD;
    protected bool stream;
    AudioClip clip;

    public OggResource(string name, string url, bool threeD = false, bool stream = false) {
        this.threeD = threeD;
        this.stream = stream;
        this.name = name;
        this.url=ResourceLoader.getRawBasePath() + "/" + url;
        this.status = ResourceStatus.RS_INIT;
        // Loading starts straight from the constructor, since status was just set to RS_INIT.
        load();
    }

    public override bool implement() {
        if (base.implement()) {
            clip = www.GetAudioClip(threeD, stream);
            parse(clip);
            foreach (onLoaded cb in this.onLoadeds) {
                this.notifyLoaded(cb);
            }
            // The queue is emptied so each callback fires only once.
            onLoadeds.Clear();
            return true;
        }
        return false;
    }

    public virtual void parse(AudioClip audio) { }


    public override void notifyLoaded(onLoaded cb) {
        cb(this.name, clip);
    }

    public override void clean() {
        clip = null;
        www.Dispose();
    }
}
