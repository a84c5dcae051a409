// Stands in for UnityEngine.WWW: file://, jar:file://<apk>!/<entry> (read from the unpacked folder) and http(s):// requests.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Fetches everything synchronously in the constructor, so isDone and progress report
    /// completion at once, unlike Unity's WWW, which downloads over later frames.
    /// </summary>
    public sealed class WWW : IDisposable
    {
        /// <summary>
        /// A fixed five-second timeout applies to every request, which Unity's WWW does not impose.
        /// </summary>
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        byte[] data;
        AssetBundle bundle;

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public int bytesDownloaded { get { return data == null ? 0 : data.Length; } }
        public int size { get { return bytesDownloaded; } }

        // The request completes here: the simulated frame loop has no wall clock to wait on.
        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://")) Get(url);
                else if (url.StartsWith("jar:file://")) Read(url.Substring(11).Replace("!/", "/"));
                else if (url.StartsWith("file://")) Read(url.Substring(7));
                else error = url + ": malformed URL";
            }
            catch (Exception e) { error = e.Message; }
        }

        void Read(string path)
        {
            if (File.Exists(path)) data = File.ReadAllBytes(path);
            else error = "Couldn't open file " + path;
        }

        void Get(string address)
        {
            using (HttpResponseMessage r = http.GetAsync(address).GetAwaiter().GetResult())
            {
                data = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
        }

        public byte[] bytes { get { return data ?? new byte[0]; } }
        public string text
        {
            get
            {
                if (data == null) return "";
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public AssetBundle assetBundle
        {
            get { return bundle ?? (bundle = data == null ? null : AssetBundle.CreateFromMemoryImmediate(data)); }
        }

        // Blank placeholders named after the file, as the game finds clips by name.
        public Texture2D texture { get { return new Texture2D() { name = Path.GetFileNameWithoutExtension(url) }; } }
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            return AudioClip.Create(Path.GetFileNameWithoutExtension(url), 0, 1, 44100, threeD, stream);
        }

        public void Dispose() { data = null; }
    }
}
