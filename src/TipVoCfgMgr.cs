/*
 * Config of per-level tip text in several languages, keyed by level ID. GetLang falls back to the
 * "en" entry when the requested language is missing.
 */
using System.Collections.Generic;
using UnityEngine;
using SunX;

public class TipVoCfgMgr : CCfg1KeyMgrTemplate<TipVoCfgMgr, int, TipVo> {
}

public class TipVo : ITabItemWith1Key<int>
{
    public int LevelID;
    public Dictionary<string, string> LangTxt;

    public int GetKey1()
    {
        return LevelID;
    }
    public string GetLang(string lang)
    {
        string value;
        if (LangTxt.TryGetValue(lang, out value))
        {
            return value;
        }
        return LangTxt["en"];
    }
}
