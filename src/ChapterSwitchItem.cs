/*
 * A chapter card on a horizontal strip that toggles between two states. A first click on an
 * unlocked card enlarges it into a header across the top of the canvas, and the Welcome root hides
 * the other cards and builds the level list. The next click reverses all of it. Swapping the
 * button listener keeps the two states apart, so ClickReturn only runs after ClickDomove has saved
 * the positions it restores.
 */
using DG.Tweening;
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChapterSwitchItem : MonoBehaviour
{
    public RectTransform rectt;

    /// <summary>
    /// 章节切换
    /// </summary>
    private RectTransform content;

    private Welcome root;

    //章节id
    private string m_chapterId;

    private int m_index;

    public Image back;
    public Image ChapterPage;
    public Button btn;

    private Vector2 m_defaultPos;
    private Vector2 m_defaultSize;
    private float m_defaultContentX;

    private RectTransform m_canvasRectt;

    private bool m_islock;

    public void Init(int index, string path,Welcome wel,string chapterId,bool islock)
    {
        m_index = index;
        root = wel;
        ChapterPage.sprite = Resources.Load<Sprite>(path);
        m_chapterId = chapterId;
        m_islock = islock;
        if (islock)
        {
            ChapterPage.color = Color.gray;
        }
        else
        {
            ChapterPage.color = Color.white;
        }
    }

    /// <summary>
    /// 章节动规
    /// </summary>
    public void Show(int index)
    {
        // Clearing first keeps repeated Show calls from stacking more than one ClickDomove
        // listener.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(ClickDomove);
        gameObject.SetActive(true);

        // Cards sit left to right 20 units apart; with width 300 and index 1, xx = 50 + 320 = 370.
        float xx = 50f + (m_defaultSize.x + 20) * index;

        rectt.anchoredPosition = new Vector2(1000, 0);
        rectt.sizeDelta = Vector2.zero;

        rectt.DOAnchorPosX(xx, 0.5f);
        rectt.DOSizeDelta(m_defaultSize, 0.5f);

        // The y here is the 0 set above, so the resting slot is (xx, 0).
        m_defaultPos = new Vector2(xx, rectt.anchoredPosition.y);
    }

    private void Awake()
    {
        content = transform.parent.GetComponent<RectTransform>();
        m_defaultSize = rectt.sizeDelta;
        m_canvasRectt = transform.root.GetComponent<RectTransform>();
    }

    /// <summary>
    /// 这是并非真正监听被点击位置
    /// </summary>
    private void ClickDomove()
    {
        if (m_islock)
        {
            return;
        }
        btn.onClick.RemoveListener(ClickDomove);
        btn.onClick.AddListener(ClickReturn);

        root.CloseOther(m_index);

        root.CreatLevelScroll(SXSingleton<LevelChapterVoMgr>.SP.GetConfig(m_chapterId));
        
        root.IsChapterScrollLock = false;
        
        // Saved before the strip scrolls to 0 so ClickReturn can put it back.
        m_defaultContentX = content.anchoredPosition.x;

        content.DOAnchorPosX(0, 0.5f);

        // With a canvas height of 1920 the card moves to y = 960 - 250 = 710, stretched to full
        // canvas width and 200 high.
        rectt.DOAnchorPos(new Vector2(0, m_canvasRectt.sizeDelta.y / 2 - 250), 0.5f);
        rectt.DOSizeDelta(new Vector2(m_canvasRectt.sizeDelta.x, 200), 0.5f);
    }

    private void ClickReturn()
    {
        btn.onClick.RemoveListener(ClickReturn);
        btn.onClick.AddListener(ClickDomove);

        root.IsChapterScrollLock = true;

        root.ReturnOther(m_index);

        root.CloseLevelScroll();

        content.DOAnchorPosX(m_defaultContentX, 0.5f);

        rectt.DOAnchorPos(m_defaultPos, 0.5f);
        rectt.DOSizeDelta(m_defaultSize, 0.5f);
    }

    /// <summary>
    /// 隐藏章节并禁用点击
    /// </summary>
    public void Close()
    {
        btn.enabled = false;
        rectt.DOSizeDelta(Vector2.zero, 0.5f);
    }

    /// <summary>
    /// 重置章节显示
    /// </summary>
    public void ResetDisplay()
    {
        btn.enabled = true;
        rectt.DOSizeDelta(m_defaultSize, 0.5f);
    }
}
