/*
 * Runs the settings panel. The volume slider writes straight to the audio manager and user data,
 * and the replay, home and answer buttons leave the panel for their flows. Saving is deferred:
 * slider moves set a dirty flag, and hiding or destroying the panel then sends one save request.
 */
using DG.Tweening;
using PlayMaker;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
public class SetUpPanelCtrl : SXUICtrlTemplate<SetUpPanel>
{
    bool m_soundDirty;
    int m_volume;
    public SetUpPanelCtrl(SXUIVo vo) : base(vo) { }

    protected override void created()
    {
        base.created();
        m_view.SoundSlider.onValueChanged.AddListener(onSoundValueChanged);

        m_view.ReplayBtn.onClick.AddListener(onClickReplay);
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.HelpBtn.onClick.AddListener(onClickHelp);
        m_view.AnswerBtn.onClick.AddListener(onClickAnswer);
        
    }

    protected override void showed()
    {
        base.showed();
        m_soundDirty = false;
        m_view.SoundToggle.isDisable = SXSingleton<EXUserDataManager>.SP.IsSound;
        // Stored volume runs 0–100 while the slider runs 0–1, so 80 shows as 0.8.
        m_view.SoundSlider.value = SXSingleton<EXUserDataManager>.SP.SoundVolume / 100f;
        m_view.Box.localScale = Vector3.zero;
        // The box pops in from zero scale over 0.3 seconds.
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }
    protected override void hided()
    {
        base.hided();
        if (m_soundDirty) { updateUserData(); }
    }

    protected override void destoryed()
    {
        base.destoryed();
        if (m_soundDirty) { updateUserData(); }
    }
    void onClickAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
        // Opens the tip panel, then hides this panel by its own UI ID.
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_uivo.UIID);
    }

    void onClickHelp()
    {

    }

    void onClickHome()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.StagePanel);
        SXDirector.SP.LoadScene("Welcome");
    }

    void onClickReplay()
    {
        Hide();
        SXSingleton<WordTGameCtrl>.SP.ReSwitch();
    }

	void onSoundValueChanged(float num)
    {
        m_soundDirty = true;
        // Truncates to an integer percentage: 0.755 becomes 75.
        m_volume = (int)(num * 100);
        SXAudioManager.SP.MusicVolume = m_volume;
        m_view.SoundToggle.isDisable = m_volume <= 0;
        SXSingleton<EXUserDataManager>.SP.SoundVolume = m_volume;
        SXSingleton<EXUserDataManager>.SP.IsSound = m_volume <= 0;
    }

    void updateUserData()
    {
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
