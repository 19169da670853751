/*
 * Runs the hint panel. Each show reads the current level's user data and shows either the hint
 * text or its unlock button, plus the answer button in its bought or unbought state, with a pop-in
 * scale. Unlocking a hint records it for the current question index. The answer button stays
 * disabled and grey until the hint is shown, and buying the answer records it and opens the answer
 * panel.
 */
using DG.Tweening;
using PlayMaker;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;


public class TipPanelCtrl : SXUICtrlTemplate<TipPanel>
{
    public TipPanelCtrl(SXUIVo vo) : base(vo) { }

    protected override void created()
    {
        base.created();
        m_view.getTipBtn.onClick.AddListener(onClickGetTip);
        m_view.getAnswerBtn.onClick.AddListener(onClickGetAnswer);
        m_view.showAnswerBtn.onClick.AddListener(onShowAnswer);
    }

    protected override void showed()
    {
        base.showed();
        LevelVo levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        UserLevelData userLevelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(levelVo.ID);
        // Needs GetLevelData to return data for the current level; the hint flag is read for the
        // current question index.
        updateTip(userLevelData.IsTip[SXSingleton<WordTGameCtrl>.SP.m_index], levelVo.AnswerID);
        updateAnswer(userLevelData.IsAnswer);
        m_view.box.localScale = Vector3.zero;
        m_view.box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }
    void onShowAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.AnswerPanel);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_uivo.UIID);
    }

    void onClickGetAnswer()
    {
        LevelVo levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        // Records the answer for the level, switches to the show-answer button, then opens the
        // answer panel and hides this one.
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataAnswer(levelVo.ID);
        updateAnswer(true);
        onShowAnswer();
    }

    void onAnswerHandle(string tag, params object[] args)
    {
        if ((bool)args[0])
        {
            LevelVo levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataAnswer(levelVo.ID);
            updateAnswer(true);
            onShowAnswer();
        }
    }

    void onClickGetTip()
    {
        LevelVo levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(levelVo.ID, SXSingleton<WordTGameCtrl>.SP.m_index);
        updateTip(true, levelVo.AnswerID);
    }

    void onTipHandle(string tag, params object[] args)
    {
        if ((bool)args[0])
        {
            LevelVo levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(levelVo.ID, SXSingleton<WordTGameCtrl>.SP.m_index);
            updateTip(true, levelVo.AnswerID);
        }
    }
    void updateTip(bool isTip, int answerID)
    {
        if (isTip)
        {
            // The hint text comes from the tip config keyed by the level's AnswerID, in the system
            // language.
            TipVo cfg = SXSingleton<TipVoCfgMgr>.SP.GetConfig(answerID);
            m_view.tipTxt.text = cfg.GetLang(EXHelpUtils.SystemLanguage);
        }
        m_view.tipBox.SetActive(isTip);
        m_view.getTipBtn.gameObject.SetActive(!isTip);
        banAnswerBtn(isTip);
    }
    void updateAnswer(bool isAnswer)
    {
        // Exactly one of the get and show answer buttons is visible.
        m_view.getAnswerBtn.gameObject.SetActive(!isAnswer);
        m_view.showAnswerBtn.gameObject.SetActive(isAnswer);
    }

    void banAnswerBtn(bool isTip)
    {
        m_view.getAnswerBtn.interactable = isTip;
        SXImageGray[] imgs = m_view.getAnswerBtn.GetComponentsInChildren<SXImageGray>();
        // GetComponentsInChildren includes the button's own object, so its image greys too while
        // the hint is locked.
        for (int i = imgs.Length - 1; i >= 0; i--)
        {
            imgs[i].IsGray = !isTip;
        }
    }
}
