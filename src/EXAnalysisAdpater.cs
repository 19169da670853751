/*
 * Analytics adapter that hands each custom event and its parameters unchanged to the
 * SXPluginSDKMgr analysis plugin.
 */
using System.Collections.Generic;
using UnityEngine;
using SXPluginSDK;

public class EXAnalysisAdpater : IAnalysisAdapter
{
    public void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
        SXPluginSDKMgr.SXAnalysisPlugin.CustomEvent(eventID, parameters);
    }
}
