using SolsaVia;
using UnityEngine;

/// <summary>
/// 主页ui章节配置管理器
/// </summary>
public class WelcomeVoCfgMgr : CCfg1KeyMgrTemplate<WelcomeVoCfgMgr,string,WelcomeVoCfg>
{
    
}
/// <summary>
/// 主页章节配置缩略图
/// </summary>
public class WelcomeVoCfg : ITabItemWith1Key<string>
{
    public string ID;//章节ID
    public string[] Chapters;//包含章节
    public string Img;//大图图集名称
    public string GetKey1()
    {
        return ID;
    }
    
}
