/*
 * One stage button in a chapter. Init decides from the saved progress whether it is locked and
 * sets its sprite. A click on an unlocked button starts its story and hides the stage panel.
 */
using DG.Tweening;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡item脚本,动态加载关卡
/// </summary>
public class LevelStageItem : MonoBehaviour
{
    private bool isLock;
    private int m_sayID;

    public RectTransform rectt;
    public Image Img;
    private int num;
    public Sprite[] unlock;
    public Sprite[] islock;

    public void Init(ChapterVo cptvo, int index)
    {
        m_sayID = cptvo.Describe[index];
        num = index;
        // With Describe [11, 12, 13] and a saved SayId of 12, lockIndex is 1, so items 0 and 1
        // open and item 2 stays locked; if the id is absent only item 0 opens.
        int lockIndex = System.Array.IndexOf(cptvo.Describe, SXSingleton<EXUserDataManager>.SP.GetLevelData(SXSingleton<LevelManager>.SP.CurLevelVo.ID).SayId);
        if (lockIndex == -1 && index == 0)
        {
            isLock = false;
        }
        else if (lockIndex >= index)
        {
            isLock = false;
        }
        else
        {
            isLock = true;
        }
        setUnClock();
    }

    private void setUnClock()
    {
        if (isLock)
        {
            Img.sprite = islock[num];
        }
        else
        {
            Img.sprite =unlock[num];
        }
    }

    /// <summary>
    /// 关卡，解锁部分进入动画
    /// </summary>
    public void OnClick()
    {
        if (isLock == false)
        {
            SXSingleton<WordTGameCtrl>.SP.InitStory(m_sayID);
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, new object[] { WordGameUIConfig.StagePanel });
        }
    }

    public void Show()
    {
        rectt.anchoredPosition = new Vector2(-1000f, rectt.anchoredPosition.y);
        rectt.DOMoveX(0, 0.5f);
    }

}
