// Stands in for the UnityZip plug-in's ZipUtil: unzips with System.IO.Compression.
using System.IO.Compression;

public static class ZipUtil
{
    // Extracts every entry of the zip into location, overwriting files already there.
    public static void Unzip(string zipFilePath, string location)
    {
        ZipFile.ExtractToDirectory(zipFilePath, location, true);
    }
}
