/*
 * Defines two config row types, item combinations and bag items, each keyed by its int ID through
 * GetKey1, with a manager class built on CCfg1KeyMgrTemplate for each. BagItemVo.Clone returns a
 * copy whose arrays are fresh, while its strings are shared.
 */
using System;
using System.Collections.Generic;
using SolsaVia;

public class BagItemCombineVoCfgMgr : CCfg1KeyMgrTemplate<BagItemCombineVoCfgMgr, int, BagItemCombineVo>
{
}

public class BagItemCombineVo : ITabItemWith1Key<int>
{
	public int ID;
	public int ItemID;
	public int[] Items;
	public int[] ItemNums;

	public int GetKey1()
	{
		return ID;
	}
}

public class BagItemVoCfgMgr : CCfg1KeyMgrTemplate<BagItemVoCfgMgr, int, BagItemVo>
{
}

public class BagItemVo : ITabItemWith1Key<int>
{
	public int ID;
	public string IconUrl;
	public bool IsUse;
	public string[] UseTarget;
	public bool IsShow;
	public string ShowUrl;
	public bool IsCanCombine;
	public int CombineItemID;
	public bool IsCanDecompose;
	public int DecomposeItemID;
	public bool IsPile;
	public int NumPile;
	public string Sound;
	public string CustomPrefab;
	public string[] Triggers;
	
	public int GetKey1()
	{
		return ID;
	}

	public BagItemVo Clone()
	{
		BagItemVo vo = new BagItemVo();

        vo.ID = ID;
        vo.IconUrl = IconUrl;
        vo.IsUse = IsUse;
        // UseTarget must be non-null here, unlike Triggers. Copying into new arrays means changing
        // the clone's array elements leaves the original's untouched.
        vo.UseTarget = new string[UseTarget.Length];
        UseTarget.CopyTo(vo.UseTarget, 0);
        vo.IsShow = IsShow;
        vo.ShowUrl = ShowUrl;
        vo.IsCanCombine = IsCanCombine;
        vo.CombineItemID = CombineItemID;
        vo.IsCanDecompose = IsCanDecompose;
        vo.DecomposeItemID = DecomposeItemID;
        vo.IsPile = IsPile;
        vo.NumPile = NumPile;
        vo.Sound = Sound;
        vo.CustomPrefab = CustomPrefab;

		// A null Triggers leaves the clone's Triggers null too.
		if(Triggers != null)
		{
	        vo.Triggers = new string[Triggers.Length];
	        Triggers.CopyTo(vo.Triggers, 0);
		}

        return vo;
	}
}
