/*
 * Hint view with a tip image, text and next/previous buttons; its first Show asks the game UI to
 * adopt it as a child, and later calls only re-enable it.
 */
using SolsaVia;
using System.Resources;
using UnityEngine;
using UnityEngine.UI;

public class AnswerPanel : SXUIBaseView
{
    public RectTransform Box;
    public Image TipImg;
    public Text TipText;
    public SXButtonScale NextBtn;
    public SXButtonScale PreBtn;

    public override void Show()
    {
        if (transform.parent == null)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, this);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

}
