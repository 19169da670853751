/*
 * Static entry point for ads that passes every call to one IADSAdapter kept in a static field.
 * Init sets or replaces that adapter. Until it is set, the two queries answer false, the two show
 * calls answer NOT_READY as an int, and the banner calls return without doing anything.
 */
using UnityEngine;
using SXPluginSDK;

/// <summary>
/// Ads go through the adapter given to Init; with none, nothing is permitted, ready or shown.
/// </summary>
public class EXADSManager
{
    /// <summary>
    /// SXAdsToEXAdsAdpater maps only these three ids to SDK unit ids, so any other id throws
    /// KeyNotFoundException there.
    /// </summary>
    public static readonly string BannerAdsID = "Banner";
    public static readonly string RectAdsID = "Rect";
    public static readonly string RewardedvideoAdsID = "Rewardedvideo";
    /// <summary>
    /// This is the same constant as SXAdsManager's.
    /// </summary>
    public const string RewardedVideoOver_ADS = SXAdsManager.RewardedVideoOver_ADS;

    static IADSAdapter m_AdsAdapter;
    public static void Init(IADSAdapter adapter)
    {
        m_AdsAdapter = adapter;
    }

    public static bool AdsIsPermission(string adsID)
    {
        return m_AdsAdapter != null && m_AdsAdapter.AdsIsPermission(adsID);
    }

    public static bool AdsIsReady(string adsID)
    {
        return m_AdsAdapter != null && m_AdsAdapter.AdsIsReady(adsID);
    }

    /// <summary>
    /// The result is an AD_RESULT value as an int; whatever int the adapter returns is passed
    /// through unchanged.
    /// </summary>
    public static int ShowRewardedVideo()
    {
        if (m_AdsAdapter == null)
        {
            return (int)AD_RESULT.NOT_READY;
        }
        return m_AdsAdapter.ShowRewardedVideo();
    }

    public static int ShowInterstitial()
    {
        if (m_AdsAdapter == null)
        {
            return (int)AD_RESULT.NOT_READY;
        }
        return m_AdsAdapter.ShowInterstitial();
    }

    public static void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        if (m_AdsAdapter != null)
        {
            m_AdsAdapter.ShowBanner(adsID, pos, camera);
        }
    }

    public static void HideBanner(string adsID)
    {
        if (m_AdsAdapter != null)
        {
            m_AdsAdapter.HideBanner(adsID);
        }
    }
}
