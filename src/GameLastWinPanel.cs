using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Final win screen holding only its return button.
/// </summary>
public class GameLastWinPanel : SXUIBaseView
{
    public Button returnBtn;
}
