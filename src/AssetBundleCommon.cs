/*
 * Shared paths and names for asset-bundle loading and updates: a Catch and a Data folder under the
 * persistent data path, the streaming assets path, a manifest file name, a per-platform folder
 * name and a fixed update address. CreateDirectory makes both persistent folders if they are
 * missing.
 */
using System.IO;
using UnityEngine;

public class AssetBundleCommon
{
    public static readonly string PATH = Application.persistentDataPath;
    public static readonly string CATCH = PATH + "/Catch";
    public static readonly string LOCAL = PATH + "/Data";

    public static readonly string STREAMING = Application.streamingAssetsPath;
    public static readonly string AB_OutPutPath = "/Users/norvario/Documents/WebServer/Test/Update";
    public static readonly string ConfigName = "manifest.cfg";

    public static void CreateDirectory()
    {
        if (!Directory.Exists(CATCH))
            Directory.CreateDirectory(CATCH);
        if (!Directory.Exists(LOCAL))
            Directory.CreateDirectory(LOCAL);
    }

    /// <summary>
    /// Returns null for any platform not listed, including the editor; AssetBundleManager then uses
    /// an empty platform folder.
    /// </summary>
    public static string GetPlatformName()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.WebGLPlayer:
                return "WebGL";
            case RuntimePlatform.WindowsPlayer:
                return "Windows";
            case RuntimePlatform.OSXPlayer:
                return "OSX";
            default:
                return null;
        }
    }

    /// <summary>
    /// The returned address ends with a slash, so a file name can be appended directly.
    /// </summary>
    public static string GetUpdateUrl()
    {
        return "http://10.8.200.42/Test/Update/";
    }
}
