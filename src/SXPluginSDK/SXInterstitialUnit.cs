/*
 * Shows an interstitial ad either on demand or on a timer. Init stores the mode and the interval.
 * For a positive interval it also registers a per-tick callback with SXSchedule. In auto mode that
 * callback shows the ad itself; otherwise it raises a flag that lets ShowAds show the ad once.
 * Opening and closing the ad toggle background pausing, and closing also reloads the next ad.
 */
using SolsaVia;
using UnityEngine;

namespace SXPluginSDK
{
    /// <summary>
    /// 插屏广告的对接单元
    /// </summary>
    public class SXInterstitialUnit : SXAdsUnit
    {
        /// <summary>
        /// 是否定时自动播放
        /// </summary>
        private bool    m_TimeFullAuto;
        /// <summary>
        /// 定时间隔时间
        /// </summary>
        private float   m_FullTime  = 0;
        /// <summary>
        /// 是否开启的定时器
        /// </summary>
        private bool    m_Timing    = false;
        /// <summary>
        /// 定时器的当前时间
        /// </summary>
        private float   m_CurTime;
        /// <summary>
        /// 标记定时完成， 可以进行播放
        /// </summary>
        private bool    m_TimeFull 	= false;

        public SXInterstitialUnit(string adsID):base(adsID, false)
        {
        }

        public override SXAdsCode ShowAds()
        {
            SXAdsCode result = SXAdsCode.None;
            // In auto mode only the timer shows ads, so manual calls return None.
            if (m_TimeFullAuto)
                return result;
            // With a positive interval, a manual show is allowed only after the timer has
            // completed. On success the flag is cleared and timing restarts from zero.
            if (m_FullTime > 0)
            {
                if (m_TimeFull)
                {
                    result = _showInterstitial();
                    if (SXAdsCode.OK == result)
                    {
                        m_TimeFull = false;
                        m_Timing = true;
                    }
                }
            }
            else
                result = _showInterstitial();
            return result;
        }
        /// <summary>
        /// 定时弹出插屏
        /// </summary>
        /// <param name="autoShow">是否自动播放</param>
        /// <param name="time">播放间隔， -1为关闭 以秒为单位</param>
        public void Init(bool autoShow, float time = -1.0f)
        {
            m_TimeFullAuto = autoShow;
            m_FullTime = time;
            // An interval of zero or below, including the default -1, registers no timer, so
            // ShowAds shows directly.
            if (m_FullTime > 0)
            {
                m_Timing = true;
                SXSchedule.SP.AddScheduleEntry(_interstitialTime, this, false);
            }
        }

        void _interstitialTime(float dlt)
        {
            if (!m_Timing)
                return;
            m_CurTime += dlt;
            // For example, with an interval of 30 and 0.5-second ticks, m_CurTime reaches 30 after
            // 60 ticks.
            if (m_CurTime >= m_FullTime)
            {
                if (m_TimeFullAuto)
                {
                    // Returning before the reset keeps m_CurTime past the interval, so auto mode
                    // retries on every tick until an ad shows.
                    if (IsFailed)
                        return;
                    if (SXAdsCode.OK != _showInterstitial())
                        return;
                }
                else
                {
                    // Manual mode stops counting until ShowAds consumes the flag.
                    m_TimeFull = true;
                    m_Timing = false;
                }
                m_CurTime = 0;
            }
        }

        SXAdsCode _showInterstitial()
        {
            SXAdsCode result = SXAdsCode.NoReady;
            // Returns NoReady without showing when the plugin has no ad ready for this ID.
            if (m_SXADSPlugin.AdsIsReady(m_AdsID))
            {
                m_SXADSPlugin.ShowAds(m_AdsID);
                result = SXAdsCode.OK;
            }
            return result;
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
            // Loads the next ad so a later show can find one ready.
            Load();
        }

        public override void onAdOpened()
        {
            SXPluginSDKMgr.SetAppPauseOnBackground(true);
        }
    }
}
