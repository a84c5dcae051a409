/*
 * Plays named sound effects loaded asynchronously from sound/<name>.mp3. A sound plays either on a
 * given object's own AudioSource or on one shared persistent object, whose AudioSources are cached
 * and reused by clip name. Both play methods return early when the soundEffect setting is 0 or the
 * name is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager{
	protected GameObject gameObject = null;
	protected List<AudioSource> sounds = new List<AudioSource>();

	protected static SoundManager instance = null;
	
	public SoundManager(){
		
	}
	
	/// <summary>
	/// Lazy singleton: the first call also creates the _Sound object, keeps it across scene loads
	/// and attaches SoundManagerCleaner to it.
	/// </summary>
	public static SoundManager getInstance(){
		if (instance == null)
		{
			instance = new SoundManager();
			instance.gameObject = new GameObject("_Sound");
			instance.gameObject.AddComponent<SoundManagerCleaner>();
			Object.DontDestroyOnLoad(instance.gameObject);
		}
		
		return instance;
	}

	/// <summary>
	/// Drops and destroys only the cached AudioSource components that have stopped; the shared
	/// object and sources still playing are kept.
	/// </summary>
	public void clean(){
		List<AudioSource> stopped = sounds.FindAll(delegate(AudioSource obj){
			return !obj.isPlaying;
		});

		for (int i=0; i < stopped.Count; i++){
			sounds.Remove(stopped[i]);
			Object.Destroy(stopped[i]);
		}
	}

	public void play(GameObject gameobj, string name, bool loop = false, bool threeD = false, bool overlay = false, float volume = 1.0f, bool stream = false)
    {
        if (gameobj == null || GameDataManager.getInstance().gameData.soundEffect == 0)return;
        if (string.IsNullOrEmpty(name)) return;

        // Adds an AudioSource if the object has none; an existing one that is playing blocks the
        // new sound unless overlay is set, since its clip would be replaced.
        if (gameobj.audio == null)
        {
            gameobj.AddComponent<AudioSource>();
        }
        else if (!overlay && gameobj.audio.isPlaying)
        {
            return;
        }

        ResourceHelper.LoadMp3(name, "sound/" + name + ".mp3", delegate(string objname, Object obj)
        {
            if (obj != null)
            {
                // The object may have been destroyed while the clip loaded, so it is checked again
                // before use.
                if (gameobj == null) return;
                AudioClip clip = obj as AudioClip;
                gameobj.audio.clip = clip;
                gameobj.audio.loop = loop;
                gameobj.audio.volume = volume;
                gameobj.audio.Play();
            }
        }, threeD, stream);
	}

	public void play(string name, bool loop = false, bool threeD = false, bool overlay = false, float volume = 1.0f, bool stream = false){
		if (GameDataManager.getInstance().gameData.soundEffect == 0)
			return;
		
		if (string.IsNullOrEmpty(name)) return;

		// A cached source is reused when its clip name equals name; overlay restarts it even while
		// it is playing.
		AudioSource audio = sounds.Find(delegate(AudioSource obj){
			return obj.clip.name == name;
		});

		if (audio != null) {
			if(audio.isPlaying && !overlay) return;
			audio.Play();
		} else {
			// Otherwise a new source on the shared object is created once the clip loads, and is
			// cached for later calls.
			ResourceHelper.LoadMp3(name, "sound/" + name+ ".mp3", delegate(string objname, Object obj) {
				if (obj != null) {
					AudioSource s = gameObject.AddComponent<AudioSource>();
					AudioClip clip = obj as AudioClip;
					s.clip = clip;
					s.loop = loop;
					s.volume = volume;
					s.Play();
					sounds.Add(s);
				}
			}, threeD, stream);
		}
	}
}
