/*
 * Wraps a Unity asset load request so it can be polled or yielded through LoadAssetOperationBase,
 * with an optional callback given the loaded asset.
 */
using UnityEngine;

public class LoadAssetOperation : LoadAssetOperationBase
{
    protected AssetBundleRequest m_Request;
    protected LoadFinishCallBack m_CallBack;

    public LoadAssetOperation(AssetBundleRequest Request)
    {
        this.m_Request = Request;
    }

    public LoadAssetOperation(AssetBundleRequest Request, LoadFinishCallBack CallBack)
    {
        this.m_Request = Request;
        this.m_CallBack = CallBack;
    }

    /// <summary>
    /// The as cast gives null when the asset is not of type T.
    /// </summary>
    public override T GetAsset<T>()
    {
        //返回asset对象
        return this.m_Request.asset as T;
    }

    public override float GetPrograss()
    {
        return this.m_Request.progress;
    }

    /// <summary>
    /// The callback runs on every IsDone call after the request is done, not just once.
    /// </summary>
    public override bool IsDone()
    {
        if(this.m_Request.isDone)
        {
            if (this.m_CallBack != null)
                this.m_CallBack(this.m_Request.asset);
            return true;
        }
        return false;
    }
}
