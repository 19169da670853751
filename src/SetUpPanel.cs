/*
 * A settings view holding sound, replay, home, help and answer controls; only Show has logic.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置面板
/// </summary>
public class SetUpPanel : SXUIBaseView
{
    public RectTransform Box;
    public SXButtonToggle SoundToggle;
    public Slider SoundSlider;
    public SXButtonScale ReplayBtn;
    public SXButtonScale HomeBtn;
    public SXButtonScale HelpBtn;
    public SXButtonScale AnswerBtn;
    
    public override void Show()
    {
        // With no parent yet it raises EXUI_GameUI_AddChild, passing itself as the argument; once
        // parented it is just activated.
        if (transform.parent == null)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, new object[] { this });
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
