/*
 * Makes a debug snapshot of saved data. BackupSavedatas copies each file directly under the
 * persistent Local folder into Dev/<stamp>/Save. It then appends a record with the app version and
 * the given description to a JSON list in Dev/<stamp>/info, read and written through FileManager.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class BugReporterInfos
{
    public System.Collections.Generic.List<BugReporterInfo> infos = new System.Collections.Generic.List<BugReporterInfo>();
}

[Serializable]
public class BugReporterInfo
{
    public string Version;
    public string Description;

    public BugReporterInfo()
    {
        // The version is taken when the record is created, so each entry notes the build that made
        // it.
        this.Version = Application.version;
    }
}

public class BugReporterManager
{
    public static void BackupSavedatas(string description)
    {
        // Two backups with the same stamp value share one folder: files are overwritten and the
        // info list gains a second entry.
        int timeStamp = TimeHelp.NowTimeStampTicks;
        string directName = string.Format("{0}", timeStamp);
        Copy(Application.persistentDataPath + "/Dev/" + directName);

        //写入主目录下的信息
        BugReporterInfos list = null;
        var path = "Dev/" + directName + "/info";
        var str = FileManager.ReadFile(path);
        // A missing or unreadable info file reads as empty, so a new list is started.
        if (!string.IsNullOrEmpty(str))
        {
            list = JsonUtility.FromJson<BugReporterInfos>(str);
        }
        list = list ?? new BugReporterInfos();
        list.infos.Add(new BugReporterInfo
        {
            Description = description
        });

        FileManager.WriteFile(path, JsonUtility.ToJson(list));
    }

    private static void Copy(string root)
    {
        var path = root + "/Save";

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        DirectoryInfo localDir = new DirectoryInfo(Application.persistentDataPath + "/Local");
        // GetFiles lists only top-level files, so subfolders of Local are not copied; it throws if
        // Local does not exist.
        FileInfo[] files = localDir.GetFiles();
        foreach (FileInfo file in files)
        {
            lock (file)
            {
                var fileName = path + "/" + file.Name;
                Debug.Log(fileName);
                file.CopyTo(fileName, true);
            }
        }
    }
}
