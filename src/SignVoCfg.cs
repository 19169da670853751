/*
 * A sign-in table keyed by day ID. After the base loader fills m_ItemTable, Init also keeps the
 * rows in signVoList, sorted ascending by ID, so list order follows day order.
 */
using System.Collections.Generic;
using UnityEngine;
using SunX;

public class SignVoCfgMgr : CCfg1KeyMgrTemplate<SignVoCfgMgr, int, SignVoCfg>
{
    public List<SignVoCfg> signVoList;

    public override bool Init(TextAsset text)
    {
        bool rst = base.Init(text);
        if (rst)
        {
            // The sort runs only on a successful load; IDs given as 3, 1, 2 end up as 1, 2, 3.
            // After a failed load, signVoList keeps its previous value, which is null at first.
            signVoList = new List<SignVoCfg>(m_ItemTable.Values);
            signVoList.Sort(Comparer);
        }

        return rst;
    }

    private int Comparer(SignVoCfg x, SignVoCfg y)
    {
        return x.ID.CompareTo(y.ID);
    }
}

/// <summary>
/// One sign-in day and its energy reward.
/// </summary>
public class SignVoCfg : ITabItemWith1Key<int>
{
    public int ID;
    public int tlNum;

    public int GetKey1()
    {
        return ID;
    }
}
