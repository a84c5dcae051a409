// Stands in for Unity's device services: full-screen movies (logged, not shown) and SystemInfo.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode { CancelOnInput = 2 }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("PlayFullScreenMovie " + path + " (" + controlMode + ")");
            return true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "0f1e2d3c4b5a69788796a5b4c3d2e1f0"; } }
    }
}
