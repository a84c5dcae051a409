// Stands in for UnityEngine.Application and RuntimePlatform: an Android device whose paths the host sets (Engine.Reset).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static string dataPath { get { return Engine.dataPath; } }
        public static string persistentDataPath { get { return Engine.persistentDataPath; } }
        public static string temporaryCachePath { get { return Engine.temporaryCachePath; } }

        // Takes effect at the end of the frame: every root not kept by DontDestroyOnLoad goes, then the scene is built.
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        public static void Quit() { Engine.QuitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }
}
