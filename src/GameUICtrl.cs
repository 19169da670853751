/*
 * Drives the in-game HUD, wiring its buttons to level navigation, replay, hints, story and home.
 * It reacts to game events by toggling the stage arrows, the tip button sprite and the stage
 * button box. It also adopts panels that raise the add-child event, and it serves as the item drag
 * layer while it exists. Every handler registered in created is dropped at once in destoryed.
 */
using DG.Tweening;
using PlayMaker;
using SolsaVia;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class GameUICtrl : SXUICtrlTemplate<GameUI>
{
    /// <summary>
    /// Bitmask of reasons the stage button box is hidden; the box shows only while no bit is set.
    /// </summary>
    int m_VisbleTag;
    bool m_animPlay;

    public GameUICtrl(SXUIVo vo) : base(vo) { }

    protected override void created()
    {
        m_VisbleTag = 0;
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateStageBtn, onUpdateStageBtn, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateTipBtn, onUpdateTipBtn, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, onVisbleStageBtnBox, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_AddChild, onAddChild, this);
        SXEventManager.SP.AddEvent(EXEvent.GameTouchBan, onGameTouchBan, this);
        // Dragged items use this HUD as their layer until destoryed resets it to null.
        EXHelpUtils.ItemDragLayer = m_view.transform as RectTransform;
        m_view.PreStageBtn.onClick.AddListener(onClickPreStage);
        m_view.NextStageBtn.onClick.AddListener(onClickNextStage);
        m_view.StoryBtn.onClick.AddListener(onClickHome);
        m_view.TipBtn.onClick.AddListener(onClickTipBtn);
        m_view.MenuBtn.onClick.AddListener(onClickReplay);
        m_view.StoryBtn2.onClick.AddListener(onClickStory);
        // Order is zero-based, so the level with Order 0 displays as 1.
        m_view.LevelTxt.text = "" + (SXSingleton<LevelManager>.SP.CurLevelVo.Order + 1);
    }

    void onClickHome()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.StagePanel);
        SXDirector.SP.LoadScene("Welcome");
    }
    void onClickReplay()
    {
        SXSingleton<WordTGameCtrl>.SP.ReSwitch();
        m_view.resetBool();
    }

    void onClickMenuBtn()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
    }

    void onClickTipBtn()
    {
        IsGo();
    }

    void _onTipHandle(string tag, params object[] args)
    {
        if ((bool)args[0])
        {
            IsGo();
        }
    }


    void IsGo()
    {
        LevelVo levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        // Records the hint as used for the current level and question index before the game
        // controller shows it.
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(levelVo.ID, SXSingleton<WordTGameCtrl>.SP.m_index);
        SXSingleton<WordTGameCtrl>.SP.GoTip();
    }

    void onGameTouchBan(string tag, params object[] args)
    {
        bool enable = (bool)args[0];
        m_view.PreStageBtn.enabled = m_view.NextStageBtn.enabled = enable;
    }

    protected override void destoryed()
    {
        EXHelpUtils.ItemDragLayer = null;
        SXEventManager.SP.RemoveAllEvent(this);
    }
    void onClickNextStage()
    {
        // Sets the switch bit to hide the box before requesting the stage change; the box stays
        // hidden until a show event clears that same bit.
        onVisbleStageBtnBox(null, false, EXHelpUtils.StageVisbleBox_Switch_Mask);
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, 1);
    }
    void onClickStory()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StoryPanel);
    }
    void onClickPreStage()
    {
        onVisbleStageBtnBox(null, false, EXHelpUtils.StageVisbleBox_Switch_Mask);
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, -1);
    }
    void onUpdateStageBtn(string tag, params object[] args)
    {
        // 0 shows only the next arrow, 1 shows both, 2 shows only the previous arrow, and any
        // other value hides both.
        switch ((int)args[0])
        {
            case 0:
                m_view.PreStageBtn.gameObject.SetActive(false);
                m_view.NextStageBtn.gameObject.SetActive(true);
                break;
            case 1:
                m_view.PreStageBtn.gameObject.SetActive(true);
                m_view.NextStageBtn.gameObject.SetActive(true);
                break;
            case 2:
                m_view.PreStageBtn.gameObject.SetActive(true);
                m_view.NextStageBtn.gameObject.SetActive(false);
                break;
            default:
                m_view.PreStageBtn.gameObject.SetActive(false);
                m_view.NextStageBtn.gameObject.SetActive(false);
                break;
        }
    }
    void onUpdateTipBtn(string tag, params object[] args)
    {
        UserLevelData userLevel = SXSingleton<EXUserDataManager>.SP.GetLevelData(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        if (userLevel == null) { return; }
        // Uses the lit sprite when the hint for the current index was already used; without level
        // data the sprite is left unchanged.
        m_view.TipBtn.GetComponent<Image>().sprite = userLevel.IsTip[SXSingleton<WordTGameCtrl>.SP.m_index] ? m_view.TipLight : m_view.Default;
    }
    void onVisbleStageBtnBox(string tag, params object[] args)
    {
        bool isShow = (bool)args[0];
        int sign = (int)args[1];
        if (isShow)
        {
            // Example: with tag 0, hiding with bit 2 gives 2 and hiding with bit 1 gives 3;
            // showing with bit 2 then gives 1, and the box stays hidden until bit 1 is cleared
            // too.
            m_VisbleTag &= ~sign;
        }
        else
        {
            m_VisbleTag |= sign;
        }
        m_view.StageBtnBox.SetActive(m_VisbleTag == 0);
    }
    /// <summary>
    /// Reparents the sender under the HUD with worldPositionStays false, so it keeps its local
    /// layout; AnswerPanel raises this on its first Show.
    /// </summary>
    void onAddChild(string tag, params object[] args)
    {
        (args[0] as SXUIBaseView).transform.SetParent(m_view.transform, false);
    }
}
