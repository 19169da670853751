/*
 * A clickable chapter row. InitData picks its sprite by level number and lock type, and Show
 * slides the row in from the left to a stacked slot. A click creates the level and shows the stage
 * panel, unless the lock type is 0.
 */
using System;
using DG.Tweening;
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 章节Item脚本,动态加载章节
/// </summary>
public class ChapterStageItem : MonoBehaviour,IPointerClickHandler
{
    [HideInInspector]
    public Action OnSelectedHanld;

    //图片
    [SerializeField]
    Image m_Img;

    public Sprite[] unlock;//1压密1解锁章节图
    public Sprite[] islock;//0压密1解锁章节图

    private int m_lockType;
    //level id
    private string m_LevelID;

    //size
    private Vector2 m_defaultSize;
    private RectTransform rectt;

    public void InitData(string levelID, string img,int levelNum, int lockType)
    {
        m_LevelID = levelID;
        m_lockType = lockType;
        m_Img.sprite = Resources.Load<Sprite>(img);
        if (lockType == 0)
        {
            m_Img.sprite = unlock[levelNum];
        }
        else
        {
            m_Img.sprite = islock[levelNum];
        }
    }

    private void Awake()
    {
        rectt = GetComponent<RectTransform>();
        m_defaultSize = rectt.sizeDelta;
    }
    /// <summary>
    /// 章节，解锁部分进入动画
    /// </summary>
    public void Show(int index)
    {
        // Activating first makes Awake run on a fresh object, so rectt and m_defaultSize are ready
        // below.
        gameObject.SetActive(true);

        // Rows stack downward 20 units apart; with height 100 and index 2, y = -50 - 120*2 = -290.
        float yy = -50f - (m_defaultSize.y + 20) * index;
        rectt.anchoredPosition = new Vector2(-1000, yy);

        rectt.DOAnchorPosX(0, 0.5f);
    }

    /// <summary>
    /// 章节被点击事件
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_lockType == 0)
        {
            return;
        }
        SXSingleton<LevelManager>.SP.CreateLevel(m_LevelID);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, new object[] { WordGameUIConfig.StagePanel });

    }
}
