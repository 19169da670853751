// Stand-in for the maker's plug-in SDK ads: a plain ad network in memory. A unit is ready once
// loaded, a show reports opened, started, rewarded "complete" (rewarded units) and closed.
using System.Collections.Generic;
using UnityEngine;

namespace SXPluginSDK
{
    public enum SXAdsCode { None, OK, NoReady, NoPermission }

    public class SXAdsManager
    {
        public const string RewardedVideoOver_ADS = "SXAdsManager_RewardedVideoOver_ADS";

        public static SXAdsManager SP { get; private set; } = new SXAdsManager();

        static SXAdsManager()
        {
            Engine.Resetting += () => SP = new SXAdsManager();
        }

        Dictionary<string, SXAdsUnit> m_Units = new Dictionary<string, SXAdsUnit>();
        HashSet<string> m_Ready = new HashSet<string>();
        HashSet<string> m_Denied = new HashSet<string>();
        HashSet<string> m_FailNext = new HashSet<string>();
        /// <summary>Ids of the ads shown, in order.</summary>
        public readonly List<string> Shown = new List<string>();
        /// <summary>Shown banners and their positions; a hidden banner is removed.</summary>
        public readonly Dictionary<string, Vector2> Banners = new Dictionary<string, Vector2>();

        // Test controls.
        public void DenyPermission(string adsID) { m_Denied.Add(adsID); }
        public void FailNextLoad(string adsID) { m_FailNext.Add(adsID); }

        public bool IsPermission(string adsID) { return !m_Denied.Contains(adsID); }
        public bool AdsIsReady(string adsID) { return m_Ready.Contains(adsID); }

        public void Load(SXAdsUnit unit)
        {
            m_Units[unit.m_AdsID] = unit;
            if (m_FailNext.Remove(unit.m_AdsID))
            {
                m_Ready.Remove(unit.m_AdsID);
                unit.onAdFailedToLoad();
                return;
            }
            m_Ready.Add(unit.m_AdsID);
            unit.onAdLoaded();
        }

        public void ShowAds(string adsID)
        {
            SXAdsUnit unit = m_Units[adsID];
            m_Ready.Remove(adsID);
            Shown.Add(adsID);
            unit.onAdOpened();
            unit.onAdStarted();
            if (unit.m_IsRewarded)
                unit.onAdRewarded("complete");
            unit.onAdClosed();
        }

        public void ShowBanner(string adsID, Vector2 pos) { Banners[adsID] = pos; }
        public void HideBanner(string adsID) { Banners.Remove(adsID); }
    }

    public abstract class SXAdsUnit
    {
        protected internal string m_AdsID;
        internal bool m_IsRewarded;
        protected SXAdsManager m_SXADSPlugin = SXAdsManager.SP;

        public bool IsFailed { get; private set; }

        public SXAdsUnit(string adsID, bool isRewarded)
        {
            m_AdsID = adsID;
            m_IsRewarded = isRewarded;
        }

        public void Load() { m_SXADSPlugin.Load(this); }

        public abstract SXAdsCode ShowAds();

        public virtual void onAdLoaded() { IsFailed = false; }
        public virtual void onAdFailedToLoad() { IsFailed = true; }
        public virtual void onAdOpened() { }
        public virtual void onAdStarted() { }
        public virtual void onAdRewarded(string type) { }
        public virtual void onAdClosed() { }
    }
}
