// Stand-in for the maker's plug-in SDK manager: keeps the platform, the configs it is given,
// the analytics events and the pause-on-background flag; no device or service behind it.
using System.Collections.Generic;
using UnityEngine;

namespace SXPluginSDK
{
    public static class SXPluginSDKMgr
    {
        public static object Platform { get; private set; }
        public static string OtherSDKCfg { get; private set; }
        public static string AnalysisCfg { get; private set; }
        public static bool AppPauseOnBackground { get; private set; }
        public static SXAnalysis SXAnalysisPlugin { get; private set; } = new SXAnalysis();

        static SXPluginSDKMgr()
        {
            Engine.Resetting += () => { Platform = OtherSDKCfg = AnalysisCfg = null; AppPauseOnBackground = false; SXAnalysisPlugin = new SXAnalysis(); };
        }

        public static void Init(object platform) { Platform = platform; }
        public static void InitOtherSDK(string cfg) { OtherSDKCfg = cfg; }
        public static void InitAnalysis(string cfg) { AnalysisCfg = cfg; }
        public static void ExiteGame() { Application.Quit(); }
        public static void SetAppPauseOnBackground(bool pause) { AppPauseOnBackground = pause; }
    }

    public class SXAnalysis
    {
        public readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public void CustomEvent(string eventID, Dictionary<string, object> parameters)
        {
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(eventID, parameters));
        }
    }
}
