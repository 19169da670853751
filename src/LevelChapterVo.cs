using SolsaVia;
using UnityEngine;

/// <summary>
/// 章节管理器
/// </summary>
public class LevelChapterVoMgr : CCfg1KeyMgrTemplate<LevelChapterVoMgr, string, LevelChapterVo>
{
    
}
/// <summary>
/// 章节描述
/// </summary>
public class LevelChapterVo : ITabItemWith1Key<string>
{
    public string ChapterID;//章节ID
    public string[] ContainStage;//包含的关卡ID
    public string Img;//章节缩略图

    public string GetKey1()
    {
        return ChapterID;
    }
}
