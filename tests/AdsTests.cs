/*
 * Checks the ads and analytics wrappers. An adapter is configured from an attribute string and
 * passed to EXADSManager, and then rewarded video, interstitial and banner calls are judged by
 * what the SXAdsManager singleton recorded (Shown units, open Banners) and by the dialogs raised.
 * Every test first calls World.Fresh to reset shared singletons and time, and sets network
 * conditions such as DenyPermission or FailNextLoad on SXAdsManager.SP before or after Ads as each
 * case needs. Engine.Step drives time for interval-based interstitials, and the last two tests
 * cover EXAnalysis and EXPluginSDKUtil.Init.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SunX;
using SXPluginSDK;
using SXPluginSDK.Android;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// The Show methods return plain ints, so the AD_RESULT members are cast once here for
    /// comparison.
    /// </summary>
    const int OK = (int)AD_RESULT.OK, NOT_READY = (int)AD_RESULT.NOT_READY;
    static SXAdsManager Net => SXAdsManager.SP;

    /// <summary>
    /// The interval and auto values are spliced into the config as text. The manual tests use "-1"
    /// and "false", the timed test uses "1", and the auto test uses "1" with "true". The scale
    /// value reaches banner sizes: 0.5 turns (100,40) into (50,20).
    /// </summary>
    static void Ads(string interval = "-1", string auto = "false", float scale = 1)
    {
        SXAdsToEXAdsAdpater adapter = new SXAdsToEXAdsAdpater();
        adapter.Init($"<ads interstitial=\"int1\" rewardedvideo=\"rv1\" banner=\"ban1\" rect=\"rect1\" interval=\"{interval}\" auto=\"{auto}\"/>", scale, true);
        EXADSManager.Init(adapter);
    }

    static List<object> Watch()
    {
        List<object> got = new List<object>();
        // Records args[0] of each callback, so [true] means the handler ran exactly once with a
        // granted result, and an empty list means it never ran.
        AdsUtils.SP.ShowRewardedVideo((tag, args) => got.Add(args[0]));
        return got;
    }

    static string[] DialogTexts()
    {
        GameObject dialog = World.Find("Dialog");
        // Checks that the dialog sits directly under UIRoot before its texts are read.
        Assert.Equal("UIRoot", dialog.transform.parent.name);
        return dialog.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void RewardedVideo_Shown_HandlerGetsResultOnce()
    {
        World.Fresh();
        Ads();
        List<object> got = Watch();
        // The assertion on a one-element list shows that the handler fires once, on this event,
        // and not also when the show call is made.
        SXEventManager.SP.ExecuteEvent(EXADSManager.RewardedVideoOver_ADS, false);
        Assert.Equal(new object[] { true }, got);
        Assert.Equal(new[] { "rv1" }, Net.Shown);
    }

    [Fact]
    public void RewardedVideo_Denied_ShowsNoPermissionDialog()
    {
        World.Fresh();
        // The denial is set before Ads so that it is already in force when the adapter
        // initialises. The request then gives no callback and raises a dialog instead.
        Net.DenyPermission("rv1");
        Ads();
        Assert.Empty(Watch());
        Assert.Contains("No Permission!", DialogTexts());
    }

    [Fact]
    public void RewardedVideo_NotLoaded_ShowsNoFillDialog()
    {
        World.Fresh();
        // As with the denial, the load failure is queued before Ads, so rv1 is not ready and the
        // no-fill dialog appears.
        Net.FailNextLoad("rv1");
        Ads();
        Assert.Empty(Watch());
        Assert.Contains("No RewardedVideo!", DialogTexts());
    }

    [Fact]
    public void AdsDebug_GrantsAtOnce()
    {
        World.Fresh();
        // AdsDebug replaces the network adapter. The list is already [true] when Watch returns, so
        // the handler runs during ShowRewardedVideo itself.
        EXADSManager.Init(new AdsDebug());
        Assert.Equal(new object[] { true }, Watch());
    }

    [Fact]
    public void Interstitial_Manual_ShowsWhileLoaded()
    {
        World.Fresh();
        Ads();
        // This is set after Ads, so the first show still succeeds and only the following load
        // fails. That makes the second call NOT_READY and leaves exactly one entry in Shown.
        Net.FailNextLoad("int1");
        Assert.Equal(OK, EXADSManager.ShowInterstitial());
        Assert.Equal(NOT_READY, EXADSManager.ShowInterstitial());
        Assert.Equal(new[] { "int1" }, Net.Shown);
    }

    [Fact]
    public void Interstitial_Timed_ShowsAfterInterval()
    {
        World.Fresh();
        Ads("1");
        Assert.Equal(NOT_READY, EXADSManager.ShowInterstitial());
        // Two 0.6 s steps give 1.2 s, which passes the 1 s interval where one step would not. The
        // immediate next call is NOT_READY again.
        Engine.Step(0.6f);
        Engine.Step(0.6f);
        Assert.Equal(OK, EXADSManager.ShowInterstitial());
        Assert.Equal(NOT_READY, EXADSManager.ShowInterstitial());
        Assert.Single(Net.Shown);
    }

    [Fact]
    public void Interstitial_Auto_ShowsItselfOnTimer()
    {
        World.Fresh();
        Ads("1", "true");
        Assert.Equal(NOT_READY, EXADSManager.ShowInterstitial());
        // At 0.6 s the auto timer has not fired. The next step brings the total to 1.2 s, and int1
        // is shown without any Show call.
        Engine.Step(0.6f);
        Assert.Empty(Net.Shown);
        Engine.Step(0.6f);
        Assert.Equal(new[] { "int1" }, Net.Shown);
    }

    [Fact]
    public void RewardedUnit_DeniedWhileLoaded_ReturnsNoPermission()
    {
        World.Fresh();
        Net.DenyPermission("rv1");
        Ads();
        // Readiness and permission are separate: the unit reports ready, yet showing it returns
        // NO_PERMISSION.
        Assert.True(EXADSManager.AdsIsReady(EXADSManager.RewardedvideoAdsID));
        Assert.Equal((int)AD_RESULT.NO_PERMISSION, EXADSManager.ShowRewardedVideo());
    }

    [Fact]
    public void Banner_ScaledThenHidden()
    {
        World.Fresh();
        Ads(scale: 0.5f);
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, new Vector3(100, 40, 0), null);
        Assert.Equal(new Vector2(50, 20), Net.Banners["rect1"]);
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
        Assert.Empty(Net.Banners);
    }

    [Fact]
    public void EXADSManager_NoAdapter_NothingShown()
    {
        World.Fresh();
        // With no adapter, the queries answer false or NOT_READY instead of failing.
        EXADSManager.Init(null);
        Assert.False(EXADSManager.AdsIsReady(EXADSManager.RewardedvideoAdsID));
        Assert.Equal(NOT_READY, EXADSManager.ShowRewardedVideo());
        Assert.Equal(NOT_READY, EXADSManager.ShowInterstitial());
    }

    [Fact]
    public void EXAnalysis_DropsBeforeInit_ForwardsAfter()
    {
        World.Fresh();
        // The event sent before an adapter is set is dropped. Only "win" is recorded, and it is
        // recorded with the very same dictionary instance, not a copy.
        EXAnalysis.Init(null);
        EXAnalysis.CustomEvent("early", null);
        EXAnalysis.Init(new EXAnalysisAdpater());
        Dictionary<string, object> p = new Dictionary<string, object> { { "level", 3 } };
        EXAnalysis.CustomEvent("win", p);
        EXAnalysis.Init(null);
        var e = Assert.Single(SXPluginSDKMgr.SXAnalysisPlugin.Events);
        Assert.Equal("win", e.Key);
        Assert.Same(p, e.Value);
    }

    [Fact]
    public void EXPluginSDKUtil_Init_SetsPlatformOnly()
    {
        World.Fresh();
        EXADSManager.Init(null);
        EXAnalysis.Init(null);
        // An empty config sets only the platform: the other configs and the escape handler stay
        // null, and rewarded permission stays false. The two steps make the checks cover state
        // after some frames have run.
        EXPluginSDKUtil.Init("");
        Engine.Step(0.2f);
        Engine.Step(0.2f);
        Assert.IsType<SXPluginSDKAndroid>(SXPluginSDKMgr.Platform);
        Assert.Null(SXPluginSDKMgr.OtherSDKCfg);
        Assert.Null(SXPluginSDKMgr.AnalysisCfg);
        Assert.Null(SXDirector.EscapeButtonMethod);
        Assert.False(EXADSManager.AdsIsPermission(EXADSManager.RewardedvideoAdsID));
        EXAnalysis.CustomEvent("any", null);
        // Analytics stays silent because EXAnalysis was given a null adapter above.
        Assert.Empty(SXPluginSDKMgr.SXAnalysisPlugin.Events);
    }
}
