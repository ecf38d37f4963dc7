/*
 * Forwards each call to one IAdManagerInterface instance that Init creates as AdIOS and
 * initializes, so Init must run before any other member; until then _Ad is null.
 */
using System;

namespace EVVANOR
{
    /// <summary>
    /// The game's entry to the ad networks; Init makes the platform that chooses among them.
    /// </summary>
    public class AdManager : Singleton<AdManager>
    {
        private IAdManagerInterface _Ad;

        public void Init()
        {
            _Ad = new AdIOS();
            _Ad.Init();
        }

        public bool IsRewardAdOk(ADTYPE adtype)
        {
            // Only the bool half of the platform's tuple is passed on; the string half is dropped.
            return _Ad.IsRewardAdOk(adtype).Item1;
        }

        public void ShowRewardAd(Action<bool> action, ADTYPE adtype)
        {
            _Ad.ShowRewardAd(action, adtype);
        }

        public void ShowBannerAd()
        {
            _Ad.ShowBannerAd();
        }

        public void HideBannerAd()
        {
            _Ad.HideBannerAd();
        }

        public void ShowExpressFeedAd()
        {
            _Ad.ShowExpressFeedAd();
        }

        public void HideExpressFeedAd()
        {
            _Ad.HideExpressFeedAd();
        }
    }
}
