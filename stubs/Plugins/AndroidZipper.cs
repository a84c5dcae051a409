// Stands in for the native Android plug-in that unzips an archive from the APK's assets.
using System.IO;
using System.IO.Compression;
using UnityEngine;

public static class AndroidZipper
{
    public delegate void ProgressCallback(float progress, int decompressionSize, int totalSize);

    // Unzips <dataPath>/assets/<assetName> (the APK's assets) into directory, reporting progress
    // (0..1, bytes unpacked, total bytes) after each entry and 1 once everything is written.
    public static void UnzipAtAssets(string assetName, string directory, ProgressCallback callback)
    {
        string path = Path.Combine(Application.dataPath, "assets", assetName);
        if (!File.Exists(path))
        {
            Debug.LogError("AndroidZipper: no asset " + assetName);
            return;
        }
        using (ZipArchive zip = ZipFile.OpenRead(path))
        {
            long total = 0, done = 0;
            foreach (ZipArchiveEntry entry in zip.Entries) total += entry.Length;
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                string target = Path.Combine(directory, entry.FullName);
                if (entry.FullName.EndsWith("/"))
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                entry.ExtractToFile(target, true);
                done += entry.Length;
                if (callback != null && done < total)
                    callback(Mathf.Min((float)done / total, 0.99f), (int)done, (int)total);
            }
            if (callback != null) callback(1f, (int)total, (int)total);
        }
    }
}
