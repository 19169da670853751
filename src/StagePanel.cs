/*
 * Only references to a LevelStageItem and a box; no logic.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选关面板
/// </summary>
public class StagePanel : SXUIBaseView
{
    public LevelStageItem item;
    public RectTransform box;
}
