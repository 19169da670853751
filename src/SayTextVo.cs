/*
 * A config table of end texts keyed by int ID, each holding its text per language code.
 */
using System.Collections.Generic;
using UnityEngine;
using SunX;

public class SayTextVoCfgMgr : CCfg1KeyMgrTemplate<SayTextVoCfgMgr, int, SayTextVo>
{
}

/// <summary>
/// A say's end text, per language.
/// </summary>
public class SayTextVo : ITabItemWith1Key<int>
{
    public int ID;
    public Dictionary<string, string> LangTxt;

    public int GetKey1()
    {
        return ID;
    }

    public string GetLang(string lang)
    {
        string value;
        if (LangTxt.TryGetValue(lang, out value))
        {
            return value;
        }
        // Falls back to English. If neither the language nor "en" is present, the indexer throws
        // KeyNotFoundException.
        return LangTxt["en"];
    }
}
