/*
 * A hint view that, on Show, raises the add-child event when it has no parent and otherwise just
 * activates; it raises an ad event as it closes.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tips面板
/// </summary>
public class TipPanel:SXUIBaseView {

    public RectTransform box;
    public GameObject tipBox;
    public Text tipTxt;
    public SXButtonScale getTipBtn;
    public SXButtonScale getAnswerBtn;
    public SXButtonScale showAnswerBtn;

    public override void Show()
    {
        if (transform.parent == null)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, new object[] { this });
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public override void CloseView()
    {
        // ShowRectADS is raised before base.CloseView runs.
        SXEventManager.SP.ExecuteEvent(EXEvent.ShowRectADS);
        base.CloseView();
    }
}
