/*
 * Shows a rewarded video when the plugin reports both permission and readiness for its ID,
 * returning NoPermission or NoReady otherwise. Starting and closing the video toggle background
 * pausing, and closing also reloads. The reward callback broadcasts the outcome as an event.
 */
using SolsaVia;

namespace SXPluginSDK
{
    /// <summary>
    /// 激励视频广告的对接单元
    /// </summary>
    public class SXRewardedvideoUnit : SXAdsUnit
    {
        public SXRewardedvideoUnit(string adsID) : base(adsID, true) { }

        public override SXAdsCode ShowAds()
        {
            // Permission is checked before readiness, so an ID without permission reports
            // NoPermission even when an ad is loaded.
            if (!m_SXADSPlugin.IsPermission(m_AdsID))
                return SXAdsCode.NoPermission;
            if (m_SXADSPlugin.AdsIsReady(m_AdsID))
            {
                m_SXADSPlugin.ShowAds(m_AdsID);
                return SXAdsCode.OK;
            }
            return SXAdsCode.NoReady;
        }

        public override void onAdLoaded()
        {
            base.onAdLoaded();
        }
        public override void onAdFailedToLoad()
        {
            base.onAdFailedToLoad();
        }

        public override void onAdClosed()
        {
            SXPluginSDKMgr.SetAppPauseOnBackground(false);
            Load();
        }

        public override void onAdStarted()
        {
            SXPluginSDKMgr.SetAppPauseOnBackground(true);
        }

        public override void onAdRewarded(string type)
        {
            // Only the type string "complete" counts as success; any other value, including null,
            // fires the event with false.
            _rewardedVideoOver("complete" == type);
        }

        void _rewardedVideoOver(bool isOK)
        {
            SXEventManager.SP.ExecuteEvent(SXAdsManager.RewardedVideoOver_ADS, isOK);
        }
    }
}
