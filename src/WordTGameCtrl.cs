using SolsaVia;
using UnityEngine;

/// <summary>
/// Runs the says of the current level: start, restart, next, and the win of a say.
/// </summary>
public class WordTGameCtrl : SXSingleton<WordTGameCtrl>
{
    public int m_index;

    public WordTGameCtrl()
    {
        SXEventManager.SP.AddEvent(EXEvent.LevelWin, onLevelWin, this);
    }

    ChapterVo curChapter
    {
        get
        {
            return SXSingleton<ChapterVoCfgMgr>.SP.GetConfig(LevelManager.SP.CurLevelVo.ID);
        }
    }

    public void InitStory(int sayId)
    {
        m_index = System.Array.IndexOf(curChapter.Describe, sayId);
        // A new bar for each say, so its level number, stage box and buttons start fresh.
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameUI);
        ReSwitch();
    }

    public void GoTip()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);
    }

    /// <summary>
    /// Restarts the current say; the bar stays, since its own replay button calls this.
    /// </summary>
    public void ReSwitch()
    {
        LevelManager.SP.LoadLevel();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameUI);
    }

    public void Replay()
    {
        ReSwitch();
    }

    public void NextLevel()
    {
        int[] says = curChapter.Describe;
        if (m_index + 1 < says.Length)
        {
            InitStory(says[m_index + 1]);
            return;
        }
        LevelManager.SP.NextLevel();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StagePanel);
    }

    void onLevelWin(string tag, params object[] args)
    {
        ChapterVo vo = curChapter;
        UserLevelData data = SXSingleton<EXUserDataManager>.SP.GetLevelData(vo.LevelID);
        // Opens the next say; a replayed earlier say never locks later ones again.
        int open = System.Math.Max(System.Array.IndexOf(vo.Describe, data.SayId), System.Math.Min(m_index + 1, vo.Describe.Length - 1));
        data.SayId = vo.Describe[open];
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);

        SayInit init = new SayInit();
        init.sayId = vo.Describe[m_index];
        init.endTextId = init.sayId;
        init.GoImg = Resources.Load<Sprite>(vo.WinImg[m_index]);
        init.head = Resources.Load<Sprite>(vo.Head[m_index]);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameWinPanel, init);
    }
}
