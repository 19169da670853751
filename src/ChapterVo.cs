using UnityEngine;
using SunX;

public class ChapterVoCfgMgr : CCfg1KeyMgrTemplate<ChapterVoCfgMgr, string, ChapterVo>
{
}

/// <summary>
/// A level's says, with the win image and head sprite path of each say.
/// </summary>
public class ChapterVo : ITabItemWith1Key<string>
{
    public string LevelID;
    public int[] Describe;
    public string[] WinImg;
    public string[] Head;

    public string GetKey1()
    {
        return LevelID;
    }
}
