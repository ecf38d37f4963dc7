using System;

namespace EVVANOR
{
    /// <summary>
    /// The members of the ad platform that AdManager calls.
    /// </summary>
    public interface IAdManagerInterface
    {
        void Init();
        (bool, string) IsRewardAdOk(ADTYPE adtype = ADTYPE.A_Auto);
        void ShowRewardAd(Action<bool> action, ADTYPE adtype = ADTYPE.A_Auto);
        void ShowBannerAd();
        void HideBannerAd();
        void ShowExpressFeedAd();
        void HideExpressFeedAd();
    }
}
