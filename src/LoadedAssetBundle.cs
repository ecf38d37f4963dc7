/*
 * Keeps a loaded AssetBundle so AssetBundleManager can store it by name.
 */
using UnityEngine;

public class LoadedAssetBundle
{
    public AssetBundle m_AssetBundle { get; set; }

    public LoadedAssetBundle(AssetBundle AssetBundle)
    {
        this.m_AssetBundle = AssetBundle;
    }
}
