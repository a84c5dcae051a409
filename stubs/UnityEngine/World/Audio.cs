// Stands in for Unity's audio: clips are blank placeholders; a source only keeps its settings and play state.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        // Unity 4's factory; the engine's loaders use it for placeholder clips.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        bool m_Playing;
        float m_Started;

        // A source stops by itself once a clip that does not loop has played its length (in real time).
        public bool isPlaying
        {
            get { return m_Playing && (loop || (clip != null && Time.realtimeSinceStartup - m_Started < clip.length)); }
        }

        public void Play() { m_Playing = clip != null; m_Started = Time.realtimeSinceStartup; }
        public void Stop() { m_Playing = false; }
    }
}
