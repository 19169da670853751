/*
 * Shows the current level's tips one page at a time, each page an image and localized text. When
 * the panel is shown it loads the tip group by the level's AnswerID, sets which buttons show,
 * draws the tip and pops the box in. The previous and next buttons move m_page, and updatePageBtn
 * always runs before updateTip so the index is clamped before the list is read.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SunX;

public class AnswerPanelCtrl : SXUICtrlTemplate<AnswerPanel>
{
    private int m_page;
    private List<AnswerVo> m_Lists;
    public AnswerPanelCtrl(SXUIVo vo) : base(vo)
    {
        
    }

    protected override void created()
    {
        base.created();
        // m_page is set to 0 only here, and showed does not reset it, so updatePageBtn clamps it
        // against whichever list showed loads.
        m_page = 0;
        m_view.NextBtn.onClick.AddListener(onClickNextBtn);
        m_view.PreBtn.onClick.AddListener(onClickPreBtn);
    }

    protected override void showed()
    {
        base.showed();
        LevelVo levelVo = LevelManager.SP.CurLevelVo;
        m_Lists = AnswerVoCfgMgr.SP.GetGroup(levelVo.AnswerID);
        updatePageBtn();
        updateTip();
        // Starting the scale at zero lets the OutBack tween grow the box to full size over 0.3
        // seconds with a slight overshoot.
        m_view.Box.localScale = Vector3.zero;
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    protected override void destoryed()
    {
        base.destoryed();
        m_Lists = null;
    }

    private void onClickPreBtn()
    {
        // This can drop below zero; updatePageBtn clamps it back to 0 before updateTip indexes the
        // list.
        m_page--;
        updatePageBtn();
        updateTip();
    }

    private void onClickNextBtn()
    {
        m_page++;
        updatePageBtn();
        updateTip();
    }

    private void updatePageBtn()
    {
        int total = m_Lists.Count;
        // With zero or one tip both buttons hide and the first page shows; an empty list still
        // reaches m_Lists[0] in updateTip.
        if (total <= 1)
        {
            m_page = 0;
            m_view.NextBtn.gameObject.SetActive(false);
            m_view.PreBtn.gameObject.SetActive(false);
            return;
        }
        if (m_page <= 0)
        {
            m_page = 0;
            m_view.NextBtn.gameObject.SetActive(true);
            m_view.PreBtn.gameObject.SetActive(false);
            return;
        }
        // With 3 tips, next from page 2 gives 3, which is clamped to 2, leaving only the previous
        // button.
        if (m_page >= total - 1)
        {
            m_page = total - 1;
            m_view.NextBtn.gameObject.SetActive(false);
            m_view.PreBtn.gameObject.SetActive(true);
            return;
        }
        m_view.NextBtn.gameObject.SetActive(true);
        m_view.PreBtn.gameObject.SetActive(true);
    }

    private void updateTip()
    {
        AnswerVo answerVo = m_Lists[m_page];
        // TipImg is a Resources path, and it is loaded again on every page change.
        m_view.TipImg.sprite = Resources.Load<Sprite>(answerVo.TipImg);
        m_view.TipText.text = answerVo.GetLang(EXHelpUtils.SystemLanguage);
    }
}
