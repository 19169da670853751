/*
 * Fills the stage panel with one item per Describe entry of the current level's chapter config. It
 * reuses a pool of instantiated items that only grows and hides any items beyond the needed count.
 */
using DG.Tweening;
using SolsaVia;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class StagePanelCtrl : SXUICtrlTemplate<StagePanel>
{
    List<LevelStageItem> itemLis = new List<LevelStageItem>();
    public StagePanelCtrl(SXUIVo vo) : base(vo) { }

    protected override void showed()
    {
        Init();
    }
    void Init()
    {
        ChapterVo vo = SXSingleton<ChapterVoCfgMgr>.SP.GetConfig(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        int len = vo.Describe.Length;
        for (int i = 0; i < len; i++)
        {
            LevelStageItem item = getItem(i);
            item.gameObject.SetActive(true);
            item.Init(vo, i);
        }
        // If an earlier show built 5 items and this chapter has 3, items 3 and 4 are hidden.
        hideExcess(len);
    }

    void hideExcess(int length)
    {
        for (int i = 0; i < itemLis.Count; i++)
        {
            if (i >= length)
            {
                itemLis[i].gameObject.SetActive(false);
            }
        }
    }

    LevelStageItem getItem(int index)
    {
        // Indexes arrive in order from 0, so each call past the end adds exactly the one missing
        // item.
        if (index >= itemLis.Count)
        {
            LevelStageItem item = GameObject.Instantiate(m_view.item, m_view.box, false);
            itemLis.Add(item);
        }
        return itemLis[index];
    }
}
