// Stands in for the APK updater plug-in: downloads the new package; installing is left to the device, so it is logged.
using System.Collections;
using System.IO;
using UnityEngine;

public class UpdaterBehaviour : MonoBehaviour
{
    // Fetches <baseUrl>/<apkFileName> into the persistent folder. sceneName is where the game would return if the
    // user declined; nobody declines here.
    public void StartUpdate(string sceneName, float curVersion, float curVersion2, float newVersion, string baseUrl, string apkFileName)
    {
        StartCoroutine(Download(curVersion, newVersion, baseUrl + "/" + apkFileName, apkFileName));
    }

    IEnumerator Download(float curVersion, float newVersion, string url, string apkFileName)
    {
        Debug.Log("Updater: downloading " + url);
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Updater: download failed: " + www.error);
            yield break;
        }
        string path = Path.Combine(Application.persistentDataPath, apkFileName);
        File.WriteAllBytes(path, www.bytes);
        www.Dispose();
        Debug.Log("Updater: install " + path + " (version " + curVersion + " -> " + newVersion + ")");
    }
}
