namespace EVVANOR
{
    /// <summary>
    /// Which ad source to use: A_Auto lets AdIOS choose, A_Config draws from the remote config.
    /// </summary>
    public enum ADTYPE
    {
        A_Auto,
        A_Config,
        A_TTAd,
        A_Admob,
        A_GDT,
        A_UnityAd,
        A_VungleAd
    }
}
