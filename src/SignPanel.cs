/*
 * Only references to two buttons and the SignItem nodes; no logic.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 签到面板
/// </summary>
public class SignPanel : SXUIBaseView
{
    public Button SignBtn;
    public Button SBBtn;
    public SignItem[] item;
}
