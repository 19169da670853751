/*
 * Holds only inspector-set references for the win panel and declares no behaviour.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 胜利面板
/// </summary>
public class GameWinPanel : SXUIBaseView
{
    public SXButtonScale NextBtn;
    public Text endText;
    public Image WinImg;
    public Image head;
    public Image xyg;
    public Sprite xyz;
    public Sprite xygodd;
    public RectTransform AdsBox;
    public AudioClip audioClip;
}
