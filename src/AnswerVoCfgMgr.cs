/*
 * Config rows of tip images and per-language text, grouped by level ID through the group config
 * manager. Text lookup falls back to the "en" entry when the requested language is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using SunX;

public class AnswerVoCfgMgr : CCfg1GroupMgrTemplate<AnswerVoCfgMgr, int, AnswerVo> {
}

public class AnswerVo : ITabItemWith1Key<int>
{
    public int LevelID;
    public string TipImg;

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
