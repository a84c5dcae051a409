/*
 * Plays background music from one persistent GameObject named Music. prepare creates that object
 * only if none exists, Awake records the component as the static instance, and OnDestroy clears
 * it. play loads an mp3 through ResourceHelper. In the callback it adds an AudioSource if needed,
 * sets clip and looping, and starts playback, silent when the game data's music setting is 0. The
 * track name is static and shared.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    protected static string MusicName = string.Empty;
    protected static MusicManager instance;
    protected float volume;
	void Start () 
    {
        DontDestroyOnLoad(gameObject);
	}

    void Awake()
    {
        instance = this;
    }

    public static void prepare()
    {
        if ( GameObject.Find("Music") == null )
        {
            GameObject obj = new GameObject("Music");
            obj.AddComponent<MusicManager>();
        }
    }

    public static MusicManager getInstance()
    {
        return instance;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
    }

    // 为1静音
    public void mute( bool muted = false )
    {
        if ( audio != null )
        {
            if ( muted )
            {
                this.volume = audio.volume;
                audio.volume = 0;
            }
            else
            {
                // Restores the volume saved by the last mute(true) or play call. Without either,
                // the field still holds its default of 0.
                audio.volume = this.volume;
            }
        }
    }

    public void play(string name, bool loop = false, float volume = 1)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        // Skips reloading when the same track is already playing.
        if ( MusicName == name && audio.isPlaying )
            return;
        ResourceHelper.LoadMp3(name, "music/" + name + ".mp3", delegate(string objname, Object obj)
        {
            if (obj != null)
            {
                MusicName = name;
                if (audio == null)
                {
                    gameObject.AddComponent<AudioSource>();
                }
                // Saved even when the music setting forces the source to 0, so a later unmute
                // restores the requested level.
                this.volume = volume;
                audio.clip = obj as AudioClip;
                audio.loop = loop;
                audio.volume = GameDataManager.getInstance().gameData.music == 0 ? 0 : volume;
                audio.Play();
            }
        }, false, true);
    }

    public void setVolume(float volume = 1f)
    {
        if ( audio != null )
            audio.volume = volume;
    }

    public float getVolume()
    {
        if ( audio == null )
            return 0;
        return audio.volume;
    }

    public void stop()
    {
        if ( audio != null )
            audio.Stop();
    }
}
