/*
 * Small text-file helpers for paths relative to the persistent data path. Writes and reads use
 * UTF-8. Errors are logged and turned into a false or empty result rather than thrown.
 */
using UnityEngine;
using System.IO;

public class FileManager
{
    /// <summary>
    /// 创建相对目录
    /// </summary>
    /// <param name="foldName"></param>
    public static void CreateRelativePath(string foldName)
    {
        // The path is joined with a double slash, e.g. folder Dev becomes <persistent>//Dev;
        // CreateDirectory also makes missing parent folders.
        foldName = Application.persistentDataPath + "//" + foldName;
        if (!Directory.Exists(foldName))
        {
            Directory.CreateDirectory(foldName);
        }
    }

    /// <summary>
    /// 创建文件
    /// </summary>
    /// <param name="FileName"></param>
    /// <param name="Text"></param>
    public static bool WriteFile(string FileName, string Text)
    {
        try
        {
            // File.Create replaces an existing file and fails if the folder is missing; that
            // failure is caught and gives false.
            using (FileStream fs = File.Create(Application.persistentDataPath + "//" + FileName))
            {
                // With Encoding.UTF8 the writer puts a byte-order mark first; ReadFile's UTF-8
                // reader skips it.
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    sw.Write(Text);
                    sw.Flush();
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
            return false;
        }
        return true;
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="FileName"></param>
    /// <returns></returns>
    public static string ReadFile(string FileName)
    {
        var fullPath = Application.persistentDataPath + "//" + FileName;
        // A missing file, an empty file and a read error all return empty, so callers cannot tell
        // them apart.
        if (!File.Exists(fullPath))
        {
            return string.Empty;
        }

        string readText = string.Empty;
        try
        {
            using (FileStream fs = File.Open(fullPath, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8))
                {
                    readText = sr.ReadToEnd();
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
            return string.Empty;
        }

        return readText;
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="FileName"></param>
    public static void DeleteFile(string FileName)
    {
        // Here the path is joined with a single slash; a missing file is ignored and a failed
        // delete is only logged.
        var fullPath = Application.persistentDataPath + "/" + FileName;

        if (!File.Exists(fullPath))
        {
            return;
        }

        try
        {
            File.Delete(fullPath);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
}
