// Stand-in for the cloud save server: it keeps the last save it receives in the file that the
// setting CLOUD_SAVE_FILE (an environment variable) names, by default cloud_save.txt in the
// system's temporary folder.
using System;
using System.IO;

public static class CloudSaveServer
{
    public const string FileSetting = "CLOUD_SAVE_FILE";

    public static void Save(string data)
    {
        string path = Environment.GetEnvironmentVariable(FileSetting);
        File.WriteAllText(string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "cloud_save.txt") : path, data);
    }
}
