/*
 * Loads level config rows keyed by string ID. After a successful load, it also keeps them in a
 * list sorted by Order, ascending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SunX;

public class LevelVoCfgMgr : CCfg1KeyMgrTemplate<LevelVoCfgMgr, string, LevelVo> {
    public List<LevelVo> LevelVoLists;

    public override bool Init(TextAsset text)
    {
        bool rst = base.Init(text);
        if (rst)
        {
            // The list is built only when the base load succeeds; on failure it keeps its previous
            // value.
            LevelVoLists = new List<LevelVo>(m_ItemTable.Values);
            LevelVoLists.Sort(Comparer);
        }

        return rst;
    }

    private int Comparer(LevelVo x, LevelVo y)
    {
        return x.Order.CompareTo(y.Order);
    }
}

public class LevelVo : ITabItemWith1Key<string>
{
    public string ID;
    public string Path;
    public int Order;
    public int AnswerID;
    public string NextID;
    public int LockType;
    public string Img;

    public string GetKey1()
    {
        return ID;
    }

    /// <summary>
    /// Field-by-field copy, so LevelManager can hold a level without sharing the config row.
    /// </summary>
    public LevelVo Clone()
    {
        LevelVo vo = new LevelVo();
        vo.ID = ID;
        vo.Path = Path;
        vo.Order = Order;
        vo.AnswerID = AnswerID;
        vo.NextID = NextID;
        vo.LockType = LockType;
        vo.Img = Img;
        return vo;
    }
}
