/*
 * Loads asset bundles from disk and serves assets from them. Init sets the two search folders.
 * LoadAssetBundleAsync then starts one asynchronous load per bundle name, preferring a copy in the
 * persistent Data folder over the streaming-assets copy, and keeps the request keyed by name.
 * Update, run each frame by Unity, moves finished requests that produced a bundle into the loaded
 * table. Only after that can LoadAsset and LoadAssetAsync read from the bundle; before it they
 * return null.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class AssetBundleManager : MonoSingleton<AssetBundleManager>
{
    public const string AssetBundlesFodlerName = "AssetBundles";

    private string _streamingAB_Path;
    private string _localAB_Path;

    /// <summary>
    /// Bundles whose load finished with a result, keyed by the same names passed to
    /// LoadAssetBundleAsync.
    /// </summary>
    private Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();

    /// <summary>
    /// Loads still in flight; Update removes a name here in the same pass that adds it to the
    /// loaded table.
    /// </summary>
    private Dictionary<string, AssetBundleCreateRequest> m_AssetBundleRequests = new Dictionary<string, AssetBundleCreateRequest>();
    private Dictionary<string, UnityWebRequest> m_AssetBundleWebRequests = new Dictionary<string, UnityWebRequest>();

    #region 对外接口

    /// <summary>
    /// True while any bundle load is still pending in m_AssetBundleRequests.
    /// </summary>
    public bool IsLoadAseetBundle
    {
        get { return m_AssetBundleRequests.Count > 0; }
    }

    private void Update()
    {
        // Keys are gathered first and removed after the loop, since removing from a Dictionary
        // while enumerating it throws.
        List<string> finishedKeys = new List<string>();
        foreach (var item in m_AssetBundleRequests)
        {
            if (item.Value.isDone)
            {
                // A finished request with no bundle is dropped without an entry, so a later
                // LoadAssetBundleAsync call for that name starts a new load.
                if (item.Value.assetBundle != null)
                {
                    m_LoadedAssetBundles.Add(item.Key, new LoadedAssetBundle(item.Value.assetBundle));
                }
                finishedKeys.Add(item.Key);
            }
        }
        for (int i = 0; i < finishedKeys.Count; i++)
        {
            m_AssetBundleRequests.Remove(finishedKeys[i]);
        }
    }

    /// <summary>
    /// 初始化AB包
    /// </summary>
    /// <returns></returns>
    public void Init()
    {
        // Must run before LoadAssetBundleAsync, which builds paths from the fields InitPath sets.
        InitPath();
    }

    /// <summary>
    /// 初始化路径
    /// </summary>
    /// <returns></returns>
    void InitPath()
    {
        _localAB_Path = AssetBundleCommon.LOCAL;
        _streamingAB_Path = Path.Combine(Application.streamingAssetsPath, AssetBundlesFodlerName);
        // Streaming bundles sit under AssetBundles/<platform>, for example
        // AssetBundles/Android/<bundle> on Android; on a platform not listed, such as the editor,
        // directly under AssetBundles.
        _streamingAB_Path = Path.Combine(_streamingAB_Path, AssetBundleCommon.GetPlatformName() ?? string.Empty);
    }
    /// <summary>
    /// 检测是否存在
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="loadedAssetBundle"></param>
    /// <returns></returns>
    bool GetLoadedAssetBundle(string AssetBundleName, out LoadedAssetBundle LoadedAssetBundle)
    {
        LoadedAssetBundle = null;
        if (!m_LoadedAssetBundles.TryGetValue(AssetBundleName, out LoadedAssetBundle))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判断文件是否存在
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private bool CheckFileExist(string path)
    {
        return File.Exists(path);
    }
    /// <summary>
    /// 加载AssetBundle
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="loadedAssetBundle"></param>
    public AssetBundleCreateRequest LoadAssetBundleAsync(string assetBundleName)
    {
        // A null return here means the bundle is already loaded and ready, not that loading
        // failed.
        if (m_LoadedAssetBundles.ContainsKey(assetBundleName))
        {
            return null;
        }

        AssetBundleCreateRequest assetBundleCreateRequest;
        // A repeated call during loading gets the same pending request, so one name is not loaded
        // twice at once.
        if (m_AssetBundleRequests.TryGetValue(assetBundleName, out assetBundleCreateRequest))
        {
            return assetBundleCreateRequest;
        }

        //应用程序路径
        string localPath = Path.Combine(_localAB_Path, assetBundleName);
        // Example: for a bundle named ui, Data/ui under the persistent path is used if that file
        // exists, otherwise AssetBundles/<platform>/ui under streaming assets.
        if (!CheckFileExist(localPath))
        {
            localPath = Path.Combine(_streamingAB_Path, assetBundleName);
        }
        assetBundleCreateRequest = AssetBundle.LoadFromFileAsync(localPath);//WebGL暂时不能使用
        m_AssetBundleRequests.Add(assetBundleName, assetBundleCreateRequest);
        return assetBundleCreateRequest;
    }
    private void WebGLLoad(string assetBundleName)
    {
        UnityWebRequest webRequest = UnityWebRequestAssetBundle.GetAssetBundle(Path.Combine(_streamingAB_Path, assetBundleName));
        m_AssetBundleWebRequests.Add(assetBundleName, webRequest);
        webRequest.SendWebRequest();
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public T LoadAsset<T>(AssetBundleNames AssetBundleName, string AssetName) where T : Object
    {
        // Uses the enum member's name as the bundle name.
        return LoadAsset<T>(AssetBundleName.ToString(), AssetName);
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public T LoadAsset<T>(string AssetBundleName, string AssetName) where T : Object
    {
        LoadedAssetBundle loadedAssetBundle;
        if (GetLoadedAssetBundle(AssetBundleName, out loadedAssetBundle))
        {
            // Loads synchronously from the already loaded bundle; an asset not in it gives null.
            return loadedAssetBundle.m_AssetBundle.LoadAsset<T>(AssetName);
        }
        Debug.Log("There is no asset with name \"" + AssetName + "\" in loadedAssetBundle " + AssetBundleName);
        return null;
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public LoadAssetOperationBase LoadAssetAsync<T>(AssetBundleNames AssetBundleName, string AssetName, LoadFinishCallBack CallBack = null) where T : Object
    {
        LoadAssetOperationBase loadAssetOperationBase = null;
        LoadedAssetBundle loadedAssetBundle;
        // Returns null when the bundle is not loaded yet, and then no operation is made, so the
        // callback does not run.
        if (GetLoadedAssetBundle(AssetBundleName.ToString(), out loadedAssetBundle))
        {
            loadAssetOperationBase = new LoadAssetOperation(loadedAssetBundle.m_AssetBundle.LoadAssetAsync<T>(AssetName), CallBack);
        }
        return loadAssetOperationBase;
    }

    #endregion
}
