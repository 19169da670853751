/*
 * Builds the home screen in Start. It creates one ChapterSwitchItem per chapter ID in the Main
 * row, then shows the energy panel, and also shows the sign panel when today's sign-in is not yet
 * taken and SignNumber is at most 7. CloseOther and ReturnOther act on every chapter item except
 * the one at the given index. CreatLevelScroll adds a chapter's level items, and CloseLevelScroll
 * destroys them all.
 */
using SolsaVia;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主页: chapter items from the Main row, the open chapter's level list, energy and sign-in panels.
/// </summary>
public class Welcome : MonoBehaviour
{
    public ChapterSwitchItem chapterItem;
    public RectTransform content;
    public ChapterStageItem levelItem;
    public RectTransform levelContent;

    public bool IsChapterScrollLock = true;

    private List<ChapterSwitchItem> m_chapters = new List<ChapterSwitchItem>();
    private List<ChapterStageItem> m_levels = new List<ChapterStageItem>();

    private void Start()
    {
        // Checking the levels through GetLevelData creates user entries for levels not played yet.
        string[] chapters = SXSingleton<WelcomeVoCfgMgr>.SP.GetConfig("Main").Chapters;
        // The first chapter is never locked. Each later chapter takes the lock worked out from the
        // chapter before it.
        bool islock = false;
        for (int i = 0; i < chapters.Length; i++)
        {
            LevelChapterVo vo = SXSingleton<LevelChapterVoMgr>.SP.GetConfig(chapters[i]);
            ChapterSwitchItem item = Instantiate(chapterItem, content, false);
            item.name = vo.ChapterID;
            item.Init(i, vo.Img, this, vo.ChapterID, islock);
            item.Show(i);
            m_chapters.Add(item);
            // The next chapter opens once every level of this one is won.
            islock = !Array.TrueForAll(vo.ContainStage, id => SXSingleton<EXUserDataManager>.SP.GetLevelData(id).Type == 1);
        }

        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.EnergyPanel);
        // LastSign must be stored in this same format, because any difference in the string counts
        // as a new day. The date is local time.
        if (SXSingleton<EXUserDataManager>.SP.LastSign != DateTime.Now.ToString("yyyy/MM/dd") && SXSingleton<EXUserDataManager>.SP.SignNumber <= 7)
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.SignPanel);
        }
    }

    public void CloseOther(int index)
    {
        for (int i = 0; i < m_chapters.Count; i++)
        {
            if (i != index)
            {
                m_chapters[i].Close();
            }
        }
    }

    public void ReturnOther(int index)
    {
        for (int i = 0; i < m_chapters.Count; i++)
        {
            if (i != index)
            {
                m_chapters[i].ResetDisplay();
            }
        }
    }

    /// <summary>
    /// Items are appended without clearing, so CloseLevelScroll should run before another chapter's
    /// list is built, or both lists stay.
    /// </summary>
    public void CreatLevelScroll(LevelChapterVo vo)
    {
        for (int i = 0; i < vo.ContainStage.Length; i++)
        {
            LevelVo level = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(vo.ContainStage[i]);
            ChapterStageItem item = Instantiate(levelItem, levelContent, false);
            item.name = level.ID;
            // i is the level's position within its chapter.
            item.InitData(level.ID, level.Img, i, level.LockType);
            item.Show(i);
            m_levels.Add(item);
        }
    }

    public void CloseLevelScroll()
    {
        for (int i = 0; i < m_levels.Count; i++)
        {
            // Unity destroys the objects at the end of the frame, but the list is emptied at once.
            Destroy(m_levels[i].gameObject);
        }
        m_levels.Clear();
    }
}
