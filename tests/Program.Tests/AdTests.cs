/*
 * Tests which ad network shows for each request. Every type in Nets has a static Fill flag that
 * decides whether its ad is ready. Each test sets fill per network, runs a show call, and pulls
 * the logged Show calls out of the captured output in order, so a fallback chain can be walked one
 * network at a time. The tests cover AdPlayManager's reward flow and daily TT cap, AdIOS's chains
 * by language and by named network, weighted draws from a remote config, banner and express-feed
 * show and hide, and fetching that config over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using EVVANOR;
using Xunit;

public class AdTests
{
    /// <summary>
    /// These are the locale names given to TestWorld.Lang to run a block under Chinese or English
    /// settings, which picks the matching chain.
    /// </summary>
    const string Zh = "zh_CN.UTF-8", En = "en_US.UTF-8";
    /// <summary>
    /// Every type here needs a public static Fill field, because the Fill helper looks it up by
    /// reflection.
    /// </summary>
    static readonly Type[] Nets = { typeof(AdmobAdMgr), typeof(TTAdsMgr), typeof(GDTAdsMgr), typeof(UnityAdMgr), typeof(VungleAdMgr), typeof(TanvADManager) };

    // Only the named networks have fill.
    static void Fill(params string[] names)
    {
        foreach (var net in Nets)
        {
            // The field is static, so the target object is null. The match is on the bare type
            // name, for example "AdmobAdMgr".
            net.GetField("Fill").SetValue(null, names.Contains(net.Name));
        }
    }

    /// <summary>
    /// Returns the type-qualified calls found in the log, such as "GDTAdsMgr.ShowRewardAd", in the
    /// order they appear. The default pattern matches any Show method.
    /// </summary>
    static string[] Calls(string log, string pattern = @"\w+\.Show\w+")
    {
        return Regex.Matches(log, pattern).Select(m => m.Value).ToArray();
    }

    static string[] Shown(Action action)
    {
        return Calls(TestWorld.Output(action));
    }

    // Each network of the order in turn is the first with fill and shows; with none, nothing shows.
    static void Chain(Action show, params string[] order)
    {
        // The loop runs one step past the end of order. At step i, only the networks from i onward
        // are filled, so the one expected show moves down the list. At i = order.Length nothing is
        // filled, and Take(1) of an empty sequence expects no show. For example, with A, B, C: A
        // shows, then B, then C, then nothing.
        for (int i = 0; i <= order.Length; i++)
        {
            // The network name is the part of each entry before the dot.
            Fill(order.Skip(i).Select(c => c.Split('.')[0]).ToArray());
            Assert.Equal(order.Skip(i).Take(1), Shown(show));
        }
    }

    /// <summary>
    /// Resets the world, then builds and initialises a new AdIOS for the show calls.
    /// </summary>
    static AdIOS NewAdIOS()
    {
        TestWorld.Reset();
        var ad = new AdIOS();
        ad.Init();
        return ad;
    }

    [Fact]
    public void PlayRewardShowsAndRewardsOnceOrBroadcastsNotFill()
    {
        TestWorld.Reset();
        AdManager.Instance.Init();
        AdPlayManager.Instance.Init();
        var args = new PlayRewardArgs { _EventValueID_Format = "{0} HP", _EventValueID_FormatValue = new[] { "5" } };
        PlayRewardArgs suc = null, notFill = null;
        EventCentre.AddListener<PlayRewardArgs>(GameEventType.PlayRewardSuc, a => suc = a);
        EventCentre.AddListener<PlayRewardArgs>(GameEventType.RewardNotFill, a => notFill = a);
        int calls = 0;

        // With the default fill, one reward ad shows and the callback runs once. The same args
        // object reaches PlayRewardSuc, and IsPlayingAD is false again afterwards.
        var log = TestWorld.Output(() => AdPlayManager.Instance.PlayReward(() => calls++, args));
        Assert.Single(Calls(log, @"\w+\.ShowRewardAd"));
        Assert.Equal(1, calls);
        Assert.Same(args, suc);
        Assert.False(AdPlayManager.Instance.IsPlayingAD);
        Assert.Null(notFill);

        // With no network filled, nothing shows and the callback does not run again. RewardNotFill
        // receives the args instead.
        Fill();
        Assert.Empty(Shown(() => AdPlayManager.Instance.PlayReward(() => calls++, args)));
        Assert.Equal(1, calls);
        Assert.Same(args, notFill);
        Assert.False(AdPlayManager.Instance.IsPlayingAD);
    }

    [Fact]
    public void RewardPlayerChainTTCapAndPassDay()
    {
        TestWorld.Reset();
        AdManager.Instance.Init();
        int rewarded = 0;
        Action<bool> callback = ok => rewarded += ok ? 1 : 0;
        var admob = new AdmobReward();
        var tt = new TTADReward();
        tt.AddFallBack(admob);
        RewardPlayResult result = RewardPlayResult.NofillAny;

        // The expected results: a TT play that shows Admob still counts as ViableAndSuc, GDT
        // filled alone gives FallbackSuc, and nothing filled gives NofillAny.
        Fill("AdmobAdMgr");
        Assert.Equal(new[] { "AdmobAdMgr.ShowRewardAd" }, Shown(() => result = admob.PlayReward(callback)));
        Assert.Equal(RewardPlayResult.ViableAndSuc, result);
        Assert.Equal(new[] { "AdmobAdMgr.ShowRewardAd" }, Shown(() => result = tt.PlayReward(callback)));
        Assert.Equal(RewardPlayResult.ViableAndSuc, result);
        Fill("GDTAdsMgr");
        Assert.Equal(new[] { "GDTAdsMgr.ShowRewardAd" }, Shown(() => result = tt.PlayReward(callback)));
        Assert.Equal(RewardPlayResult.FallbackSuc, result);
        Fill();
        Assert.Empty(Shown(() => result = tt.PlayReward(callback)));
        Assert.Equal(RewardPlayResult.NofillAny, result);
        // Three plays succeeded, so rewarded is 3. The NofillAny play added nothing.
        Assert.Equal(3, rewarded);

        // 20 TT plays a day, then TT is passed over.
        var datas = AdPlayManager.Instance._Datas;
        Assert.Equal(0, datas._TTAdPlayTimes);
        // This is one play below the cap of 20. The play is allowed and reaches the cap. After
        // that IsViable is false, and the next play goes to the fallback without raising the
        // count.
        datas._TTAdPlayTimes = 19;
        Fill("TTAdsMgr");
        Assert.True(tt.IsViable());
        Assert.Equal(RewardPlayResult.ViableAndSuc, tt.PlayReward(callback));
        Assert.Equal(20, datas._TTAdPlayTimes);
        Assert.False(tt.IsViable());
        Assert.Equal(RewardPlayResult.FallbackSuc, tt.PlayReward(callback));
        Assert.Equal(20, datas._TTAdPlayTimes);

        // An init stamp 86400 earlier than now counts as a new day, so Init clears the TT count.
        // CheckPassDay right after, on the same day, keeps 5.
        datas._LastInitStamp = TimeHelp.NowLocalTimeStampTicks - 86400;
        AdPlayManager.Instance.Init();
        Assert.Equal(0, datas._TTAdPlayTimes);
        datas._TTAdPlayTimes = 5;
        datas.CheckPassDay();
        Assert.Equal(5, datas._TTAdPlayTimes);
    }

    [Fact]
    public void AdIOSChoosesByLanguageAndName()
    {
        var ad = NewAdIOS();
        Action reward = () => ad.ShowRewardAd(ok => { });
        // In Chinese, TT and GDT lead the chains; in English, Admob leads. TT's interstitial is
        // ShowFullScreenVideoAd in Chinese but ShowIntertertalAd in English. ShowClueAd maps to
        // each network's ShowCubeAd.
        TestWorld.Lang(Zh, () =>
        {
            Chain(reward, "TTAdsMgr.ShowRewardAd", "GDTAdsMgr.ShowRewardAd", "AdmobAdMgr.ShowRewardAd", "UnityAdMgr.ShowRewardAd", "VungleAdMgr.ShowRewardAd", "TanvADManager.ShowRewardAd");
            Chain(() => ad.ShowInterstitialAd(), "TTAdsMgr.ShowFullScreenVideoAd", "GDTAdsMgr.ShowIntertertalAd", "AdmobAdMgr.ShowIntertertalAd", "UnityAdMgr.ShowInterstitialAd", "VungleAdMgr.ShowIntertertalAd", "TanvADManager.ShowInterAd");
            Chain(ad.ShowBannerAd, "TTAdsMgr.ShowBannerAd", "GDTAdsMgr.ShowBannerAd", "AdmobAdMgr.ShowBannerAd");
            Chain(ad.ShowClueAd, "TTAdsMgr.ShowCubeAd", "GDTAdsMgr.ShowCubeAd", "AdmobAdMgr.ShowCubeAd");
        });
        TestWorld.Lang(En, () =>
        {
            Chain(reward, "AdmobAdMgr.ShowRewardAd", "UnityAdMgr.ShowRewardAd", "VungleAdMgr.ShowRewardAd", "GDTAdsMgr.ShowRewardAd", "TTAdsMgr.ShowRewardAd", "TanvADManager.ShowRewardAd");
            Chain(() => ad.ShowInterstitialAd(), "AdmobAdMgr.ShowIntertertalAd", "UnityAdMgr.ShowInterstitialAd", "VungleAdMgr.ShowIntertertalAd", "GDTAdsMgr.ShowIntertertalAd", "TTAdsMgr.ShowIntertertalAd", "TanvADManager.ShowInterAd");
            Chain(ad.ShowBannerAd, "AdmobAdMgr.ShowBannerAd", "GDTAdsMgr.ShowBannerAd", "TTAdsMgr.ShowBannerAd");
            Chain(ad.ShowClueAd, "AdmobAdMgr.ShowCubeAd", "GDTAdsMgr.ShowCubeAd", "TTAdsMgr.ShowCubeAd");
        });
        // These two run in the default locale. Full-screen video has only TT, and the express feed
        // has TT and then GDT.
        Chain(ad.ShowFullScreenVideoAd, "TTAdsMgr.ShowFullScreenVideoAd");
        Chain(ad.ShowExpressFeedAd, "TTAdsMgr.ShowExpressFeedAd", "GDTAdsMgr.ShowExpressFeedAd");

        // A named network shows only itself, in either language.
        var named = new[] { (ADTYPE.A_TTAd, "TTAdsMgr", "TTAdsMgr.ShowFullScreenVideoAd"), (ADTYPE.A_Admob, "AdmobAdMgr", "AdmobAdMgr.ShowIntertertalAd"), (ADTYPE.A_GDT, "GDTAdsMgr", "GDTAdsMgr.ShowIntertertalAd"), (ADTYPE.A_UnityAd, "UnityAdMgr", "UnityAdMgr.ShowInterstitialAd"), (ADTYPE.A_VungleAd, "VungleAdMgr", "VungleAdMgr.ShowIntertertalAd") };
        foreach (var lang in new[] { Zh, En })
        {
            TestWorld.Lang(lang, () =>
            {
                // With every network filled, only the named one shows. With every network but it
                // filled, nothing shows, so a named type never falls back.
                foreach (var (type, net, inter) in named)
                {
                    Fill(Nets.Select(n => n.Name).ToArray());
                    Assert.Equal(new[] { net + ".ShowRewardAd" }, Shown(() => ad.ShowRewardAd(ok => { }, type)));
                    Assert.Equal(new[] { inter }, Shown(() => ad.ShowInterstitialAd(type)));
                    Fill(Nets.Select(n => n.Name).Where(n => n != net).ToArray());
                    Assert.Empty(Shown(() => ad.ShowRewardAd(ok => { }, type)));
                    Assert.Empty(Shown(() => ad.ShowInterstitialAd(type)));
                }
            });
        }

        Fill(Nets.Select(n => n.Name).ToArray());
        // IsRewardAdOk returns whether any network is ready and a comma-joined list of ready
        // networks, in an order different from the show chains. For A_Config the expected list
        // starts with an empty entry before the first comma.
        Assert.Equal((true, "TTAd,UnityAd,VungleAd,AdmobAd,GDTAd,TanvAD"), ad.IsRewardAdOk());
        Fill("GDTAdsMgr", "TanvADManager");
        Assert.Equal((true, ",GDTAd,TanvAD"), ad.IsRewardAdOk(ADTYPE.A_Config));
        Assert.Equal((true, "GDTAd"), ad.IsRewardAdOk(ADTYPE.A_GDT));
        Assert.Equal((false, ""), ad.IsRewardAdOk(ADTYPE.A_TTAd));
        Fill();
        Assert.Equal((false, ""), ad.IsRewardAdOk());
    }

    [Fact]
    public void ConfigDrawsSendTheThirdPickInARowElsewhere()
    {
        var ad = NewAdIOS();
        // In the cn list TT weighs 0 and GDT 1, and other holds only Vungle. Reward picks may
        // repeat at most twice in a row, interstitial picks once.
        AdRandomCtr.InitRandomConfig("{\"cn\":{\"key\":[\"A_TTAd\",\"A_GDT\"],\"value\":[0,1]},\"other\":{\"key\":[\"A_VungleAd\"],\"value\":[1]},\"oneAdPlayMaxCount\":2,"
            + "\"InterstitialAd\":{\"cn\":{\"key\":[\"A_Admob\"],\"value\":[1]},\"other\":{\"key\":[],\"value\":[]},\"oneAdPlayMaxCount\":1}}");
        TestWorld.Lang(Zh, () =>
        {
            Fill("TTAdsMgr", "GDTAdsMgr");
            var picks = Shown(() =>
            {
                for (int i = 0; i < 4; i++)
                {
                    ad.ShowRewardAd(ok => { }, ADTYPE.A_Config);
                }
            });
            // GDT is the only weighted pick. After two GDT picks in a row the third goes
            // elsewhere, here TT through the chain, and the fourth draws GDT again.
            Assert.Equal(new[] { "GDTAdsMgr.ShowRewardAd", "GDTAdsMgr.ShowRewardAd", "TTAdsMgr.ShowRewardAd", "GDTAdsMgr.ShowRewardAd" }, picks);
            // A network weighted 0 is never drawn: with only it filled, the language's chain shows an ad.
            Fill("TTAdsMgr");
            Assert.Equal(new[] { "TTAdsMgr.ShowRewardAd" }, Shown(() => ad.ShowRewardAd(ok => { }, ADTYPE.A_Config)));

            ad = new AdIOS();
            ad.Init();
            Fill("AdmobAdMgr", "UnityAdMgr");
            picks = Shown(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    ad.ShowInterstitialAd(ADTYPE.A_Config);
                }
            });
            // With a limit of 1, every second interstitial pick skips Admob and goes to the next
            // filled network in the chain, Unity.
            Assert.Equal(new[] { "AdmobAdMgr.ShowIntertertalAd", "UnityAdMgr.ShowInterstitialAd", "AdmobAdMgr.ShowIntertertalAd" }, picks);
        });
        TestWorld.Lang(En, () =>
        {
            Fill(Nets.Select(n => n.Name).ToArray());
            // The English reward config lists only Vungle, so Vungle shows even with every network
            // filled.
            Assert.Equal(new[] { "VungleAdMgr.ShowRewardAd" }, Shown(() => ad.ShowRewardAdConfig(ok => { })));
            // No configured interstitial: the language's chain.
            Assert.Equal(new[] { "AdmobAdMgr.ShowIntertertalAd" }, Shown(ad.ShowInterstitialAdConfig));
        });
    }

    [Fact]
    public void BannerShowsAndHidesAndExpressFeedFreeSkipsFeeds()
    {
        TestWorld.Reset();
        AdManager.Instance.Init();
        var banner = TestWorld.Output(() => TestWorld.Lang(En, () =>
        {
            AdPlayManager.Instance.ShowBannerAd();
            AdPlayManager.Instance.HideBannerAd();
        }));
        // Showing a banner in English shows Admob. Hiding calls every banner network's hide, in
        // the order TT, Admob, GDT.
        Assert.Equal(new[] { "AdmobAdMgr.ShowBannerAd", "TTAdsMgr.HideBannerAd", "AdmobAdMgr.HideBannerAd", "GDTAdsMgr.HideBannerAd" }, Calls(banner, @"\w+\.\w+BannerAd"));
        Action showHide = () =>
        {
            AdPlayManager.Instance.ShowExpressFeedAd();
            AdPlayManager.Instance.HideExpressFeedAd();
        };
        // The flag is static, so it is set back to false before the next check. While it is true,
        // neither show nor hide reaches a network.
        AdPlayManager.IsExpressFeedFree = true;
        Assert.Empty(Calls(TestWorld.Output(showHide), @"\w+\.\w+ExpressFeedAd"));
        AdPlayManager.IsExpressFeedFree = false;
        Assert.Equal(new[] { "TTAdsMgr.ShowExpressFeedAd", "TTAdsMgr.HideExpressFeedAd", "GDTAdsMgr.HideExpressFeedAd" }, Calls(TestWorld.Output(showHide), @"\w+\.\w+ExpressFeedAd"));
    }

    [Fact]
    public void RemoteConfigIsFetchedAndRead()
    {
        TestWorld.Reset();
        // A_Nope is not an ADTYPE. Its entry and weight 9 are expected to be dropped from the cn
        // list.
        string json = "{\"cn\":{\"key\":[\"A_TTAd\",\"A_Nope\",\"A_GDT\"],\"value\":[3,9,1]},\"other\":{\"key\":[\"A_Admob\"],\"value\":[5]},\"oneAdPlayMaxCount\":4,"
            + "\"InterstitialAd\":{\"cn\":{\"key\":[\"A_UnityAd\"],\"value\":[2]},\"other\":{\"key\":[\"A_VungleAd\"],\"value\":[7]},\"oneAdPlayMaxCount\":1}}";
        var server = new TestWorld.Server(json);
        string url = server.Url;
        bool? success = null;
        HttpRequest.Instance.Request(url, (isSuc, request) =>
        {
            success = isSuc;
            AdRandomCtr.InitRandomConfig(request.text);
        });
        // Polls up to 500 frames, 10 ms apart, so the test waits about 5 seconds at most.
        // TestWorld.Frames advances the frames in which the request's callback arrives.
        for (int i = 0; i < 500 && success == null; i++)
        {
            TestWorld.Frames(1);
            Thread.Sleep(10);
        }
        server.Dispose();
        Assert.True(success);
        Func<List<ItemRandomObject>, string> show = list => string.Join(",", list.Select(o => o.adtype + "=" + o.Weight));
        // After A_Nope is dropped, the remaining keys still pair with their own weights: TT with 3
        // and GDT with 1.
        Assert.Equal("A_TTAd=3,A_GDT=1", show(AdRandomCtr.cn));
        Assert.Equal("A_Admob=5", show(AdRandomCtr.other));
        Assert.Equal("A_UnityAd=2", show(AdRandomCtr.cnInterstitialAd));
        Assert.Equal("A_VungleAd=7", show(AdRandomCtr.otherInterstitialAd));
        Assert.Equal((4, 1), (AdRandomCtr.oneAdPlayMaxCount, AdRandomCtr.oneAdPlayMaxCountInterstitialAd));

        // The server has been disposed, so the same request now fails and the callback gets false.
        success = null;
        HttpRequest.Instance.Request(url, (isSuc, request) => success = isSuc);
        for (int i = 0; i < 500 && success == null; i++)
        {
            TestWorld.Frames(1);
            Thread.Sleep(10);
        }
        Assert.False(success);
    }

    [Fact]
    public void WeightedDrawTakesOnlyEntriesWithWeight()
    {
        // Weight-0 entries must never be drawn. Two hundred draws are enough to expect both
        // weighted entries to appear, and an empty list gives null.
        var list = new List<ItemRandomObject>
        {
            new ItemRandomObject { adtype = ADTYPE.A_TTAd, Weight = 0 },
            new ItemRandomObject { adtype = ADTYPE.A_GDT, Weight = 1 },
            new ItemRandomObject { adtype = ADTYPE.A_Admob, Weight = 0 },
            new ItemRandomObject { adtype = ADTYPE.A_UnityAd, Weight = 1 },
        };
        var drawn = Enumerable.Range(0, 200).Select(i => AdRandomCtr.GetItemRandom3(list).adtype).Distinct().OrderBy(t => t);
        Assert.Equal(new[] { ADTYPE.A_GDT, ADTYPE.A_UnityAd }, drawn);
        Assert.Null(AdRandomCtr.GetItemRandom3(new List<ItemRandomObject>()));
    }
}
