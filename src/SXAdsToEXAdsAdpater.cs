using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using SXPluginSDK;

/// <summary>
/// Answers EXADSManager through the SDK units. The ads config is one element, e.g.
/// &lt;ads interstitial="id" rewardedvideo="id" banner="id" rect="id" interval="30" auto="false"/&gt;
/// </summary>
public class SXAdsToEXAdsAdpater : IADSAdapter
{
    private SXInterstitialUnit m_Interstitial;
    private SXRewardedvideoUnit m_Rewardedvideo;
    // EXADSManager's ids to the SDK's unit ids.
    private Dictionary<string, string> m_IDs = new Dictionary<string, string>();
    private float m_Scale;

    public void Init(string xml, float scale, bool isDebug)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        XmlElement ads = doc.DocumentElement;
        m_Scale = scale;
        m_IDs[EXADSManager.BannerAdsID] = ads.GetAttribute("banner");
        m_IDs[EXADSManager.RectAdsID] = ads.GetAttribute("rect");
        m_IDs[EXADSManager.RewardedvideoAdsID] = ads.GetAttribute("rewardedvideo");

        m_Interstitial = new SXInterstitialUnit(ads.GetAttribute("interstitial"));
        m_Interstitial.Init(ads.GetAttribute("auto") == "true", float.Parse(ads.GetAttribute("interval"), CultureInfo.InvariantCulture));
        m_Rewardedvideo = new SXRewardedvideoUnit(m_IDs[EXADSManager.RewardedvideoAdsID]);
        m_Interstitial.Load();
        m_Rewardedvideo.Load();
    }

    public bool AdsIsPermission(string adsID)
    {
        return SXAdsManager.SP.IsPermission(m_IDs[adsID]);
    }

    public bool AdsIsReady(string adsID)
    {
        return SXAdsManager.SP.AdsIsReady(m_IDs[adsID]);
    }

    public void HideBanner(string adsID)
    {
        SXAdsManager.SP.HideBanner(m_IDs[adsID]);
    }

    public void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        SXAdsManager.SP.ShowBanner(m_IDs[adsID], pos * m_Scale);
    }

    public int ShowInterstitial()
    {
        return toResult(m_Interstitial.ShowAds());
    }

    public int ShowRewardedVideo()
    {
        return toResult(m_Rewardedvideo.ShowAds());
    }

    static int toResult(SXAdsCode code)
    {
        // None (the interstitial's timer has not run out, or it shows itself) counts as not ready.
        return (int)(code == SXAdsCode.OK ? AD_RESULT.OK : code == SXAdsCode.NoPermission ? AD_RESULT.NO_PERMISSION : AD_RESULT.NOT_READY);
    }
}
