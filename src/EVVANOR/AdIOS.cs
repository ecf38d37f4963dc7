/*
 * Routes banner, cube, interstitial, reward, full-screen video and express feed ad calls to
 * several ad network managers. It picks among them by what each manager reports as loaded, by the
 * device's system language and, on the config paths, by weighted draws over the lists in
 * AdRandomCtr. Readiness queries ask the managers directly. Show methods walk a fixed preference
 * order and show the first ready network, while a named ADTYPE limits a call to that one network.
 * A_Config sends interstitial and reward calls through a weighted draw over the ready entries of
 * the configured list. A LookCount shared by both ad kinds redirects a network drawn too often in
 * a row to another ready one, picked by a second weighted draw. Init creates that counter and
 * starts the managers, so it has to run before either config path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace EVVANOR
{
  public class AdIOS : IAdManagerInterface
  {
    /// <summary>
    /// Streak of the network most recently drawn by ShowRewardAdConfig or ShowInterstitialAdConfig.
    /// One counter serves both paths, so a reward draw and an interstitial draw of the same network
    /// extend the same streak. It stays null until Init runs, and the config paths dereference it.
    /// </summary>
    private LookCount lookCount;
    /// <summary>
    /// Creates the streak counter first, then starts every network manager, TanvAD through its own
    /// Init.
    /// </summary>
    public void Init()
    {
      lookCount = new LookCount();
      AdmobAdMgr.Create();
      TTAdsMgr.Create();
      UnityAdMgr.Create();
      VungleAdMgr.Create();
      GDTAdsMgr.Create();
      TanvADManager.Init();
    }
    public void RetryInitSdk()
    {
    }
    /// <summary>
    /// True when TT, Admob or GDT has a banner loaded. All three are asked with no early exit, and
    /// Unity, Vungle and TanvAD are not consulted.
    /// </summary>
    public bool IsBannerReady()
    {
      bool flag = false;
      if (TTAdsMgr.IsBannerLoadReady())
      {
        flag = true;
      }
      if (AdmobAdMgr.IsBannerLoadReady())
      {
        flag = true;
      }
      if (GDTAdsMgr.IsBannerLoadReady())
      {
        flag = true;
      }
      return flag;
    }
    /// <summary>
    /// Same rule as IsBannerReady, applied to cube ads: any of TT, Admob or GDT being loaded is
    /// enough.
    /// </summary>
    public bool IsCubeReady()
    {
      bool flag = false;
      if (TTAdsMgr.IsCubeAdLoadReady())
      {
        flag = true;
      }
      if (AdmobAdMgr.IsCubeAdLoadReady())
      {
        flag = true;
      }
      if (GDTAdsMgr.IsCubeAdLoadReady())
      {
        flag = true;
      }
      return flag;
    }
    /// <summary>
    /// With a named network, only that network is checked, and it returns as soon as one format is
    /// ready. A network that is not ready falls through to the final return of false.
    /// </summary>
    public bool IsInterAdOk(ADTYPE adtype = ADTYPE.A_Auto)
    {
      bool flag = false;
      // For TT, a loaded full-screen video counts as an interstitial as well. This matches
      // ShowInterstitialAd, which plays the video first for A_TTAd.
      if (ADTYPE.A_TTAd == adtype)
      {
        if (TTAdsMgr.IsFullScreenVideoAdReady())
        {
          return true;
        }
        if (TTAdsMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_Admob == adtype)
      {
        if (AdmobAdMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_GDT == adtype)
      {
        if (GDTAdsMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_UnityAd == adtype)
      {
        if (UnityAdMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_VungleAd == adtype)
      {
        if (VungleAdMgr.IsInterAdOk())
        {
          return true;
        }
      }
      else
      {
        // A_Auto and any value not named above, A_Config included, land here. Every network is
        // asked, TanvAD being counted only in this branch, and the result is true if any one of
        // them is ready.
        if (TTAdsMgr.IsFullScreenVideoAdReady())
        {
          flag = true;
        }
        if (TTAdsMgr.IsInterstitialLoadReady())
        {
          flag = true;
        }
        if (UnityAdMgr.IsInterstitialLoadReady())
        {
          flag = true;
        }
        if (VungleAdMgr.IsInterAdOk())
        {
          flag = true;
        }
        if (AdmobAdMgr.IsInterstitialLoadReady())
        {
          flag = true;
        }
        if (GDTAdsMgr.IsInterstitialLoadReady())
        {
          flag = true;
        }
        if (TanvADManager.IsInterAdOk())
        {
            flag = true;
        }
      }
      return flag;
    }
        /// <summary>
        /// Returns whether a reward ad is ready together with the names of the ready networks. A
        /// named network gives (true, its name) or falls through to (false, ""), an empty name
        /// string.
        /// </summary>
        public (bool, string) IsRewardAdOk(ADTYPE adtype = ADTYPE.A_Auto)
        {
            string readyNames = "";
            bool flag = false;
            if (ADTYPE.A_TTAd == adtype)
            {
                if (TTAdsMgr.IsRewardAdLoadReady())
                {
                    return (true, "TTAd");
                }
            }
            else if (ADTYPE.A_Admob == adtype)
            {
                if (AdmobAdMgr.IsRewardAdLoadReady())
                {
                    return (true, "AdmobAd");
                }
            }
            else if (ADTYPE.A_GDT == adtype)
            {
                if (GDTAdsMgr.IsRewardAdLoadReady())
                {
                    return (true, "GDTAd");
                }
            }
            else if (ADTYPE.A_UnityAd == adtype)
            {
                if (UnityAdMgr.IsRewardAdLoadReady())
                {
                    return (true, "UnityAd");
                }
            }
            else if (ADTYPE.A_VungleAd == adtype)
            {
                if (VungleAdMgr.IsRewardAdOk())
                {
                    return (true, "VungleAd");
                }
            }
            else
            {
                // Names are appended in check order, each after TT with a leading comma. If only
                // Unity and GDT are ready, the result is (true, ",UnityAd,GDTAd"), and with
                // nothing ready it is (false, "").
                if (TTAdsMgr.IsRewardAdLoadReady())
                {
                    flag = true;
                    readyNames += "TTAd";
                }
                if (UnityAdMgr.IsRewardAdLoadReady())
                {
                    flag = true;
                    readyNames += ",UnityAd";
                }
                if (VungleAdMgr.IsRewardAdOk())
                {
                    flag = true;
                    readyNames += ",VungleAd";
                }
                if (AdmobAdMgr.IsRewardAdLoadReady())
                {
                    flag = true;
                    readyNames += ",AdmobAd";
                }
                if (GDTAdsMgr.IsRewardAdLoadReady())
                {
                    flag = true;
                    readyNames += ",GDTAd";
                }
                if (TanvADManager.IsRewardAdOk())
                {
                    flag = true;
                    readyNames += ",TanvAD";
                }
            }
            return (flag, readyNames);
        }
    /// <summary>
    /// Reward readiness for exactly the five named networks. Any other value, A_Auto included,
    /// returns false, which is why the enum scan in GetRewardOkExclude never offers TanvAD or
    /// A_Auto as a replacement.
    /// </summary>
    private bool IsRewardAdOk2(ADTYPE adtype = ADTYPE.A_Auto)
    {
      if (ADTYPE.A_TTAd == adtype)
      {
        if (TTAdsMgr.IsRewardAdLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_Admob == adtype)
      {
        if (AdmobAdMgr.IsRewardAdLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_GDT == adtype)
      {
        if (GDTAdsMgr.IsRewardAdLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_UnityAd == adtype)
      {
        if (UnityAdMgr.IsRewardAdLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_VungleAd == adtype)
      {
        if (VungleAdMgr.IsRewardAdOk())
        {
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Shows at most one banner. The language picks the order, and the first ready network in it is
    /// shown. When IsBannerReady is false, nothing happens.
    /// </summary>
    public void ShowBannerAd()
    {
      if (IsBannerReady())
      {
        // Simplified Chinese tries TT, then GDT, then Admob. Every other language tries Admob,
        // then GDT, then TT.
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
          if (TTAdsMgr.IsBannerLoadReady())
          {
            TTAdsMgr.ShowBannerAd();
            return;
          }
          else
          {
            if (GDTAdsMgr.IsBannerLoadReady())
            {
              GDTAdsMgr.ShowBannerAd();
              return;
            }
            else
            {
              if (AdmobAdMgr.IsBannerLoadReady())
              {
                AdmobAdMgr.ShowBannerAd();
                return;
              }
            }
          }
        }
        else
        {
          if (AdmobAdMgr.IsBannerLoadReady())
          {
            AdmobAdMgr.ShowBannerAd();
            return;
          }
          else
          {
            if (GDTAdsMgr.IsBannerLoadReady())
            {
              GDTAdsMgr.ShowBannerAd();
              return;
            }
            else
            {
              if (TTAdsMgr.IsBannerLoadReady())
              {
                TTAdsMgr.ShowBannerAd();
                return;
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Hides the banner on all three networks without checking which one is showing.
    /// </summary>
    public void HideBannerAd()
    {
      TTAdsMgr.HideBannerAd();
      AdmobAdMgr.HideBannerAd();
      GDTAdsMgr.HideBannerAd();
    }
    /// <summary>
    /// Cube ads follow the banner rule: TT, GDT, Admob for Simplified Chinese and Admob, GDT, TT
    /// otherwise, with only the first ready network shown.
    /// </summary>
    public void ShowClueAd()
    {
      if (IsCubeReady())
      {
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
          if (TTAdsMgr.IsCubeAdLoadReady())
          {
            TTAdsMgr.ShowCubeAd();
            return;
          }
          else
          {
            if (GDTAdsMgr.IsCubeAdLoadReady())
            {
              GDTAdsMgr.ShowCubeAd();
              return;
            }
            else
            {
              if (AdmobAdMgr.IsCubeAdLoadReady())
              {
                AdmobAdMgr.ShowCubeAd();
                return;
              }
            }
          }
        }
        else
        {
          if (AdmobAdMgr.IsCubeAdLoadReady())
          {
            AdmobAdMgr.ShowCubeAd();
            return;
          }
          else
          {
            if (GDTAdsMgr.IsCubeAdLoadReady())
            {
              GDTAdsMgr.ShowCubeAd();
              return;
            }
            else
            {
              if (TTAdsMgr.IsCubeAdLoadReady())
              {
                TTAdsMgr.ShowCubeAd();
                return;
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Hides the cube ad on TT, Admob and GDT unconditionally.
    /// </summary>
    public void HideClueAd()
    {
      TTAdsMgr.HideCubeAd();
      AdmobAdMgr.HideCubeAd();
      GDTAdsMgr.HideCubeAd();
    }
    /// <summary>
    /// Shows at most one interstitial. A_Config hands off to the weighted config path, which comes
    /// back here with a concrete choice or A_Auto.
    /// </summary>
    public void ShowInterstitialAd(ADTYPE adtype = ADTYPE.A_Auto)
    {
      if (ADTYPE.A_Config == adtype)
      {
        ShowInterstitialAdConfig();
        return;
      }
      if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
      {
        // A named network gets no fallback. If it is not ready, the method returns without showing
        // anything. The named branches are the same in both language blocks, and only the
        // automatic order differs.
        if (ADTYPE.A_TTAd == adtype)
        {
          if (TTAdsMgr.IsFullScreenVideoAdReady())
          {
            TTAdsMgr.ShowFullScreenVideoAd();
            return;
          }
          else
          {
            if (TTAdsMgr.IsInterstitialLoadReady())
            {
              TTAdsMgr.ShowIntertertalAd();
              return;
            }
          }
        }
        else if (ADTYPE.A_Admob == adtype)
        {
          if (AdmobAdMgr.IsInterstitialLoadReady())
          {
            AdmobAdMgr.ShowIntertertalAd();
            return;
          }
        }
        else if (ADTYPE.A_GDT == adtype)
        {
          if (GDTAdsMgr.IsInterstitialLoadReady())
          {
            GDTAdsMgr.ShowIntertertalAd();
            return;
          }
        }
        else if (ADTYPE.A_UnityAd == adtype)
        {
          if (UnityAdMgr.IsInterstitialLoadReady())
          {
            UnityAdMgr.ShowInterstitialAd();
            return;
          }
        }
        else if (ADTYPE.A_VungleAd == adtype)
        {
          if (VungleAdMgr.IsInterAdOk())
          {
            VungleAdMgr.ShowIntertertalAd();
            return;
          }
        }
        else
        {
          // Simplified Chinese automatic order: TT full-screen video, TT interstitial, GDT, Admob,
          // Unity, Vungle, then TanvAD.
          if (TTAdsMgr.IsFullScreenVideoAdReady())
          {
            TTAdsMgr.ShowFullScreenVideoAd();
            return;
          }
          else
          {
            if (TTAdsMgr.IsInterstitialLoadReady())
            {
              TTAdsMgr.ShowIntertertalAd();
              return;
            }
            else
            {
              if (GDTAdsMgr.IsInterstitialLoadReady())
              {
                GDTAdsMgr.ShowIntertertalAd();
                return;
              }
              else
              {
                if (AdmobAdMgr.IsInterstitialLoadReady())
                {
                  AdmobAdMgr.ShowIntertertalAd();
                  return;
                }
                else
                {
                  if (UnityAdMgr.IsInterstitialLoadReady())
                  {
                    UnityAdMgr.ShowInterstitialAd();
                    return;
                  }
                  else
                  {
                    if (VungleAdMgr.IsInterAdOk())
                    {
                      VungleAdMgr.ShowIntertertalAd();
                      return;
                    }
                    else
                    {
                      if (TanvADManager.IsInterAdOk())
                      {
                        TanvADManager.ShowInterAd();
                        return;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      else
      {
        if (ADTYPE.A_TTAd == adtype)
        {
          if (TTAdsMgr.IsFullScreenVideoAdReady())
          {
            TTAdsMgr.ShowFullScreenVideoAd();
            return;
          }
          else
          {
            if (TTAdsMgr.IsInterstitialLoadReady())
            {
              TTAdsMgr.ShowIntertertalAd();
              return;
            }
          }
        }
        else if (ADTYPE.A_Admob == adtype)
        {
          if (AdmobAdMgr.IsInterstitialLoadReady())
          {
            AdmobAdMgr.ShowIntertertalAd();
            return;
          }
        }
        else if (ADTYPE.A_GDT == adtype)
        {
          if (GDTAdsMgr.IsInterstitialLoadReady())
          {
            GDTAdsMgr.ShowIntertertalAd();
            return;
          }
        }
        else if (ADTYPE.A_UnityAd == adtype)
        {
          if (UnityAdMgr.IsInterstitialLoadReady())
          {
            UnityAdMgr.ShowInterstitialAd();
            return;
          }
        }
        else if (ADTYPE.A_VungleAd == adtype)
        {
          if (VungleAdMgr.IsInterAdOk())
          {
            VungleAdMgr.ShowIntertertalAd();
            return;
          }
        }
        else
        {
          // Automatic order for other languages: Admob, Unity, Vungle, GDT, TT interstitial, TT
          // full-screen video, then TanvAD. TT's interstitial here comes before its video, the
          // reverse of the Chinese order.
          if (AdmobAdMgr.IsInterstitialLoadReady())
          {
            AdmobAdMgr.ShowIntertertalAd();
            return;
          }
          else
          {
            if (UnityAdMgr.IsInterstitialLoadReady())
            {
              UnityAdMgr.ShowInterstitialAd();
              return;
            }
            else
            {
              if (VungleAdMgr.IsInterAdOk())
              {
                VungleAdMgr.ShowIntertertalAd();
                return;
              }
              else
              {
                if (GDTAdsMgr.IsInterstitialLoadReady())
                {
                  GDTAdsMgr.ShowIntertertalAd();
                  return;
                }
                else
                {
                  if (TTAdsMgr.IsInterstitialLoadReady())
                  {
                    TTAdsMgr.ShowIntertertalAd();
                    return;
                  }
                  else
                  {
                    if (TTAdsMgr.IsFullScreenVideoAdReady())
                    {
                      TTAdsMgr.ShowFullScreenVideoAd();
                      return;
                    }
                    else
                    {
                      if (TanvADManager.IsInterAdOk())
                      {
                        TanvADManager.ShowInterAd();
                        return;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Shows at most one reward ad and passes action to the chosen network's manager. When nothing
    /// is ready, no ad is shown and this method does not call action itself.
    /// </summary>
    public void ShowRewardAd(Action<bool> action, ADTYPE adtype = ADTYPE.A_Auto)
    {
      if (ADTYPE.A_Config == adtype)
      {
        ShowRewardAdConfig(action);
        return;
      }
            // Under Simplified Chinese, a named network gets no fallback, just as in
            // ShowInterstitialAd. A_Auto and any unnamed value use the automatic chain below.
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                if (ADTYPE.A_TTAd == adtype)
                {
                    if (TTAdsMgr.IsRewardAdLoadReady())
                    {
                        TTAdsMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_Admob == adtype)
                {
                    if (AdmobAdMgr.IsRewardAdLoadReady())
                    {
                        AdmobAdMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_GDT == adtype)
                {
                    if (GDTAdsMgr.IsRewardAdLoadReady())
                    {
                        GDTAdsMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_UnityAd == adtype)
                {
                    if (UnityAdMgr.IsRewardAdLoadReady())
                    {
                        UnityAdMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_VungleAd == adtype)
                {
                    if (VungleAdMgr.IsRewardAdOk())
                    {
                        VungleAdMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else
                {
                    // Simplified Chinese automatic order: TT, GDT, Admob, Unity, Vungle, then
                    // TanvAD as the last resort.
                    if (TTAdsMgr.IsRewardAdLoadReady())
                    {
                        TTAdsMgr.ShowRewardAd(action);
                        return;
                    }
                    else
                    {
                        if (GDTAdsMgr.IsRewardAdLoadReady())
                        {
                            GDTAdsMgr.ShowRewardAd(action);
                            return;
                        }
                        else
                        {
                            if (AdmobAdMgr.IsRewardAdLoadReady())
                            {
                                AdmobAdMgr.ShowRewardAd(action);
                                return;
                            }
                            else
                            {
                                if (UnityAdMgr.IsRewardAdLoadReady())
                                {
                                    UnityAdMgr.ShowRewardAd(action);
                                    return;
                                }
                                else
                                {
                                    if (VungleAdMgr.IsRewardAdOk())
                                    {
                                        VungleAdMgr.ShowRewardAd(action);
                                        return;
                                    }
                                    else
                                    {
                                        if (TanvADManager.IsRewardAdOk())
                                        {
                                            TanvADManager.ShowRewardAd(action);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Other languages handle a named network the same way: it is shown only if it is
                // ready.
                if (ADTYPE.A_TTAd == adtype)
                {
                    if (TTAdsMgr.IsRewardAdLoadReady())
                    {
                        TTAdsMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_Admob == adtype)
                {
                    if (AdmobAdMgr.IsRewardAdLoadReady())
                    {
                        AdmobAdMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_GDT == adtype)
                {
                    if (GDTAdsMgr.IsRewardAdLoadReady())
                    {
                        GDTAdsMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_UnityAd == adtype)
                {
                    if (UnityAdMgr.IsRewardAdLoadReady())
                    {
                        UnityAdMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else if (ADTYPE.A_VungleAd == adtype)
                {
                    if (VungleAdMgr.IsRewardAdOk())
                    {
                        VungleAdMgr.ShowRewardAd(action);
                        return;
                    }
                }
                else
                {
                    // Automatic order for other languages: Admob, Unity, Vungle, GDT, TT, then
                    // TanvAD.
                    if (AdmobAdMgr.IsRewardAdLoadReady())
                    {
                        AdmobAdMgr.ShowRewardAd(action);
                        return;
                    }
                    else
                    {
                        if (UnityAdMgr.IsRewardAdLoadReady())
                        {
                            UnityAdMgr.ShowRewardAd(action);
                            return;
                        }
                        else
                        {
                            if (VungleAdMgr.IsRewardAdOk())
                            {
                                VungleAdMgr.ShowRewardAd(action);
                                return;
                            }
                            else
                            {
                                if (GDTAdsMgr.IsRewardAdLoadReady())
                                {
                                    GDTAdsMgr.ShowRewardAd(action);
                                    return;
                                }
                                else
                                {
                                    if (TTAdsMgr.IsRewardAdLoadReady())
                                    {
                                        TTAdsMgr.ShowRewardAd(action);
                                        return;
                                    }
                                    else
                                    {
                                        if (TanvADManager.IsRewardAdOk())
                                        {
                                            TanvADManager.ShowRewardAd(action);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

    }
    /// <summary>
    /// Fixed weights for the redirect draws: Admob 50, TT and GDT 30, Unity 10, and every other
    /// value 10. If TT, Admob and Vungle are all candidates, the total is 30+50+10 = 90, so Admob
    /// is chosen with chance 50/90.
    /// </summary>
    private int GetAdLoadWeight(ADTYPE adtype)
    {
      if (ADTYPE.A_TTAd == adtype)
      {
        return 30;
      }
      else if (ADTYPE.A_Admob == adtype)
      {
        return 50;
      }
      else if (ADTYPE.A_GDT == adtype)
      {
        return 30;
      }
      else if (ADTYPE.A_UnityAd == adtype)
      {
        return 10;
      }
      return 10;
    }
    /// <summary>
    /// Draws a replacement among networks with a loaded reward ad, leaving out adtype. Only the
    /// five networks IsRewardAdOk2 knows can qualify, so TanvAD is never a replacement. Weights
    /// come from GetAdLoadWeight, not from the configured lists.
    /// </summary>
    private ADTYPE GetRewardOkExclude(ADTYPE adtype)
    {
      ADTYPE result = ADTYPE.A_Auto;
      var data = new List<ItemRandomObject>();
      // Walks every enum name. The index i in Enum.GetNames is what is stored as item.
      string[] names = Enum.GetNames(typeof(ADTYPE));
      for (int i = 0; i < names.Length; i++)
      {
        ADTYPE candidate = (ADTYPE)Enum.Parse(typeof(ADTYPE), names[i]);
        if (IsRewardAdOk2(candidate))
        {
          if (adtype != candidate)
          {
            data.Add(new ItemRandomObject { item = i, Weight = GetAdLoadWeight(candidate), name = candidate.ToString(), adtype = candidate });
          }
        }
      }
      // When no other network is ready, the result stays A_Auto. ShowRewardAd then runs its
      // automatic order, which can land on the network that was just excluded.
      if (data.Count > 0)
      {
        var picked = AdRandomCtr.GetItemRandom3(data);
        if (picked != null)
        {
          result = picked.adtype;
        }
      }
      return result;
    }
    /// <summary>
    /// Picks a reward network from the configured weights for the current language. It counts the
    /// streak of the drawn network and redirects once that streak is too long. The final choice
    /// goes to ShowRewardAd, with A_Auto when nothing could be drawn.
    /// </summary>
    public void ShowRewardAdConfig(Action<bool> action)
    {
      ADTYPE adtype = ADTYPE.A_Auto;
      List<ItemRandomObject> ItemRandomObjects = null;
      if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
      {
        Debug.Log("======CN 随机=======");
        ItemRandomObjects = AdRandomCtr.cn;
      }
      else
      {
        Debug.Log("======Other 随机=======");
        ItemRandomObjects = AdRandomCtr.other;
      }
      // oneAdPlayMaxCount is how many picks in a row one network may still get. With
      // oneAdPlayMaxCount = 2, redirectAtCount = 3. The first and second picks of the same network
      // play it. The third pick is sent to another ready network.
      int redirectAtCount = AdRandomCtr.oneAdPlayMaxCount + 1;
      string log = "";
      var data = new List<ItemRandomObject>();
      // Only entries whose network reports a ready reward ad take part in the draw. If the config
      // has not arrived, the lists are empty.
      for (int i = 0; i < ItemRandomObjects.Count; i++)
      {
        if (IsRewardAdOk(ItemRandomObjects[i].adtype).Item1)
        {
          data.Add(ItemRandomObjects[i]);
        }
      }
      // With no ready configured entry, adtype stays A_Auto and ShowRewardAd uses its fixed
      // language order.
      if (data.Count > 0)
      {
        // Lists built by ToItems hold only positive weights, so the draw returns one of the ready
        // entries.
        var picked = AdRandomCtr.GetItemRandom3(data);
                #region 释放视频限制
                log += "随机命中:" + picked.adtype.ToString();
        // The streak tracks the drawn network, not the one finally shown, so a redirect is not
        // counted for its replacement.
        if (lookCount.type == picked.adtype)
        {
          lookCount.count += 1;
        }
        else
        {
          lookCount.type = picked.adtype;
          lookCount.count = 1;
        }
        log += "  观看广告类型:" + lookCount.type.ToString() + " 播放次数: " + lookCount.count;
        // The single-candidate and multi-candidate branches take the same steps. With one ready
        // entry, the redirect draw has only networks outside the config list to choose from.
        if (data.Count == 1)
        {
          if (lookCount.count >= redirectAtCount)
          {
            // If oneAdPlayMaxCount is 0 or below, redirectAtCount is at most 1, and a count of at
            // least 1 always meets it, so every draw is redirected.
            adtype = GetRewardOkExclude(picked.adtype);
            // Resetting to 0 and A_Auto means the next draw of any network starts a new streak at
            // 1. After Admob is redirected on its third pick, the next Admob pick counts as 1.
            lookCount.count = 0;
            lookCount.type = ADTYPE.A_Auto;
          }
          else
          {
            adtype = picked.adtype;
          }
        }
        else
        {
          if (lookCount.count >= redirectAtCount)
          {
            adtype = GetRewardOkExclude(picked.adtype);
            lookCount.count = 0;
            lookCount.type = ADTYPE.A_Auto;
          }
          else
          {
            adtype = picked.adtype;
          }
        }
                #endregion
            }
      log += "   即将播放广告: " + adtype.ToString();
      Debug.Log(log);
      // adtype is never A_Config here unless a configured entry names it, so this normally ends in
      // a named or automatic show.
      ShowRewardAd(action, adtype);
    }
    /// <summary>
    /// Unlike IsInterAdOk, TT counts only a loaded interstitial here, not a full-screen video, and
    /// unnamed values, TanvAD and A_Auto give false.
    /// </summary>
    private bool IsInterstitialAdOk2(ADTYPE adtype = ADTYPE.A_Auto)
    {
      if (ADTYPE.A_TTAd == adtype)
      {
        if (TTAdsMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_Admob == adtype)
      {
        if (AdmobAdMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_GDT == adtype)
      {
        if (GDTAdsMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_UnityAd == adtype)
      {
        if (UnityAdMgr.IsInterstitialLoadReady())
        {
          return true;
        }
      }
      else if (ADTYPE.A_VungleAd == adtype)
      {
        if (VungleAdMgr.IsInterAdOk())
        {
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Interstitial counterpart of GetRewardOkExclude. It draws by GetAdLoadWeight among the five
    /// named networks with a ready interstitial, other than adtype, and returns A_Auto when none
    /// qualify.
    /// </summary>
    private ADTYPE GetInterstitialOkExclude(ADTYPE adtype)
    {
      ADTYPE result = ADTYPE.A_Auto;
      var data = new List<ItemRandomObject>();
      string[] names = Enum.GetNames(typeof(ADTYPE));
      for (int i = 0; i < names.Length; i++)
      {
        ADTYPE candidate = (ADTYPE)Enum.Parse(typeof(ADTYPE), names[i]);
        if (IsInterstitialAdOk2(candidate))
        {
          if (adtype != candidate)
          {
            data.Add(new ItemRandomObject { item = i, Weight = GetAdLoadWeight(candidate), name = candidate.ToString(), adtype = candidate });
          }
        }
      }
      if (data.Count > 0)
      {
        var picked = AdRandomCtr.GetItemRandom3(data);
        if (picked != null)
        {
          result = picked.adtype;
        }
      }
      return result;
    }
    /// <summary>
    /// Interstitial counterpart of ShowRewardAdConfig. It uses the interstitial lists and limit,
    /// but the lookCount streak is shared with the reward path.
    /// </summary>
    public void ShowInterstitialAdConfig()
    {
      ADTYPE adtype = ADTYPE.A_Auto;

      List<ItemRandomObject> ItemRandomObjects = null;
      if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
      {
        Debug.Log("======插页 CN 随机=======");
        ItemRandomObjects = AdRandomCtr.cnInterstitialAd;
      }
      else
      {
        Debug.Log("======插页 Other 随机=======");
        ItemRandomObjects = AdRandomCtr.otherInterstitialAd;
      }
      // With oneAdPlayMaxCountInterstitialAd = 2, redirectAtCount is 3, so a third straight draw
      // of one network is sent elsewhere.
      int redirectAtCount = AdRandomCtr.oneAdPlayMaxCountInterstitialAd + 1;
      string log = "";
      var data = new List<ItemRandomObject>();
      for (int i = 0; i < ItemRandomObjects.Count; i++)
      {
        // The filter uses IsInterAdOk, so TT can enter the draw with only a full-screen video
        // loaded. The redirect scan, which uses IsInterstitialAdOk2, would not count that same
        // state.
        if (IsInterAdOk(ItemRandomObjects[i].adtype))
        {
          data.Add(ItemRandomObjects[i]);
        }
      }
      if (data.Count > 0)
      {
        var picked = AdRandomCtr.GetItemRandom3(data);
        #region 插页广告次数限制
        log += "随机命中:" + picked.adtype.ToString();
        if (lookCount.type == picked.adtype)
        {
          lookCount.count += 1;
        }
        else
        {
          lookCount.type = picked.adtype;
          lookCount.count = 1;
        }
        log += "  插页广告类型:" + lookCount.type.ToString() + " 播放次数: " + lookCount.count;
        if (data.Count == 1)
        {
          
          if (lookCount.count >= redirectAtCount)
          {
            // A_Auto from the exclude draw makes ShowInterstitialAd use its language order, which
            // may pick the excluded network again.
            adtype = GetInterstitialOkExclude(picked.adtype);
            lookCount.count = 0;
            lookCount.type = ADTYPE.A_Auto;
          }
          else
          {
            adtype = picked.adtype;
          }
        }
        else
        {
          if (lookCount.count >= redirectAtCount)
          {
            adtype = GetInterstitialOkExclude(picked.adtype);
            lookCount.count = 0;
            lookCount.type = ADTYPE.A_Auto;
          }
          else
          {
            adtype = picked.adtype;
          }
        }
        #endregion
      }
      log += "   即将播放插页广告: " + adtype.ToString();
      Debug.Log(log);
      // The drawn or redirected type goes through the normal show path, so a named network that is
      // no longer ready shows nothing.
      ShowInterstitialAd(adtype);
    }
    /// <summary>
    /// Full-screen video comes only from TT. If TT has none loaded, nothing is shown.
    /// </summary>
    public void ShowFullScreenVideoAd()
    {
      if (IsFullScreenVideoAdReady())
      {
        TTAdsMgr.ShowFullScreenVideoAd();
        return;
      }
    }
    public bool IsFullScreenVideoAdReady()
    {
      bool flag = false;
      if (TTAdsMgr.IsFullScreenVideoAdReady())
      {
        flag = true;
      }
      return flag;
    }
    /// <summary>
    /// Express feed ads try TT first and then GDT, whatever the language. Nothing is shown when
    /// neither is ready.
    /// </summary>
    public void ShowExpressFeedAd()
    {
      if (TTAdsMgr.IsExpressFeedReady())
      {
        TTAdsMgr.ShowExpressFeedAd();
        return;
      }
      else
      {
        if (GDTAdsMgr.IsExpressFeedReady())
        {
          GDTAdsMgr.ShowExpressFeedAd();
          return;
        }
      }
    }
    /// <summary>
    /// Hides the express feed on both TT and GDT without checking which one is showing.
    /// </summary>
    public void HideExpressFeedAd()
    {
      TTAdsMgr.HideExpressFeedAd();
      GDTAdsMgr.HideExpressFeedAd();
    }
    /// <summary>
    /// True when either TT or GDT has an express feed ready.
    /// </summary>
    public bool IsExpressFeedReady()
    {
      bool flag = false;
      if (TTAdsMgr.IsExpressFeedReady())
      {
        flag = true;
      }
      if (GDTAdsMgr.IsExpressFeedReady())
      {
        flag = true;
      }
      return flag;
    }
  }

  /// <summary>
  /// Holds the current run of consecutive config draws: the network drawn and how many times in a
  /// row it has been drawn.
  /// </summary>
  public class LookCount
  {
    /// <summary>
    /// A_Auto marks that no streak is running after a redirect. Before the first draw it holds the
    /// enum's default value with count 0.
    /// </summary>
    public ADTYPE type;
    public int count;
  }
}
