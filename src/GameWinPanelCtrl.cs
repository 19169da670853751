/*
 * Controls the level win panel. Each show can fill the ending text and images from a SayInit
 * payload, then picks one of two badge sprites from the head sprite's numeric name, shows a banner
 * and an interstitial ad, and plays the win sound. Next either opens the final win panel or
 * advances the level, and the panel is destroyed one frame later.
 */
using DG.Tweening;
using PlayMaker;
using SolsaVia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameWinPanelCtrl : SXUICtrlTemplate<GameWinPanel>
{
    public GameWinPanelCtrl(SXUIVo vo) : base(vo) { }

    protected override void created()
    {
        m_view.NextBtn.onClick.AddListener(onClickNext);
    }

    protected override void showed()
    {
        base.showed();
        // The payload is used once; a show without it hides the end text and keeps the previous
        // sprites.
        m_view.endText.enabled = m_userData != null;
        if (m_userData != null)
        {
            SayInit init = m_userData as SayInit;
            m_view.endText.text = SXSingleton<SayTextVoCfgMgr>.SP.GetConfig(init.endTextId).GetLang(EXHelpUtils.SystemLanguage);
            m_view.WinImg.sprite = init.GoImg as Sprite;
            m_view.head.sprite = init.head as Sprite;
        }
        bool isXyz=false;
        // Requires the head sprite name to parse as an integer. Traced: 104 (ones 4, hundreds 1),
        // 15 (ones 5) and 1002 (ones 2, quotient 10) pick xyz, while 904 or 103 fall through to
        // xygodd.
        if (int.Parse(m_view.head.sprite.name) % 10 == 4 && int.Parse(m_view.head.sprite.name)/100!=9 )
        {
            m_view.xyg.sprite = m_view.xyz;
            isXyz = true;
        }
       
        if (int.Parse(m_view.head.sprite.name) % 10 == 5)
        {
            m_view.xyg.sprite = m_view.xyz;
            isXyz = true;
        }

        if (int.Parse(m_view.head.sprite.name) % 10 == 2 && int.Parse(m_view.head.sprite.name) / 100 == 10)
        {
            m_view.xyg.sprite = m_view.xyz;
            isXyz = true;
        }
        if (!isXyz)
        {
            m_view.xyg.sprite = m_view.xygodd;
        }
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.transform.position, Camera.main);
        EXADSManager.ShowInterstitial();
        SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }
    protected override void destoryed()
    {
        base.destoryed();
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
    }
    void onClickHome()
    {
        SXSingleton<LevelManager>.SP.BackLevelScene();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    void onClickNext()
    {
        // One specific win image takes the final path: it shows the last-win panel and raises
        // LevelWin and GameOver instead of loading the next level.
        if (m_view.WinImg.sprite.name == "jbcqdnrm_d45_bing")
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.GameLastWinPanel);
            Hide();
            SXEventManager.SP.ExecuteEvent(EXEvent.LevelWin);
            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
        }
        else
        {
            SXSingleton<WordTGameCtrl>.SP.NextLevel();
            Hide();
            SXDirector.SP.StartCoroutine(delayClose());
        }

    }

    void onClickReset()
    {
        SXSingleton<WordTGameCtrl>.SP.Replay();
        SXDirector.SP.StartCoroutine(delayClose());
    }
    IEnumerator delayClose()
    {
        // Waiting for end of frame lets the current click handling finish before the panel is
        // destroyed.
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameWinPanel);

    }
}
