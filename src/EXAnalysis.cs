/*
 * Static entry point that forwards analytics custom events to the adapter stored by Init; before
 * Init, or after Init with null, events are silently dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class EXAnalysis
{
    static IAnalysisAdapter m_AnalysisAdapter;
    public static void Init(IAnalysisAdapter adapter)
    {
        m_AnalysisAdapter = adapter;
    }
    public static void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
        if (m_AnalysisAdapter != null)
        {
            m_AnalysisAdapter.CustomEvent(eventID, parameters);
        }
    }
}
