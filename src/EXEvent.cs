/// <summary>
/// Names of string events sent through SXEventManager by the PlayMaker actions and UI. Senders and
/// listeners must use the same field so that the strings match.
/// </summary>
public class EXEvent
{

    /// <summary>
    /// Sent with a bool that is true when touch is allowed: EXTouchBan sends !Ban, and the win and
    /// lose actions send false.
    /// </summary>
    public static readonly string GameTouchBan =  "GameTouchBan";

    public static readonly string GameOver =  "GameOver";

    public static readonly string PickUpItem =  "PickUpItem";

    public static readonly string DeleteItem =  "DeleteItem";

    public static readonly string BagAddItem =  "BagAddItem";

    public static readonly string BagDragItem = "BagDragItem";

    public static readonly string BagItemDrop = "BagItemDrop";

    public static readonly string ChangeStage =  "ChangeStage";

    public static readonly string LevelWin =  "LevelWin";

    public static readonly string Achievement =  "Achievement";

    public static readonly string ShowRectADS =  "ShowRectADS";

    //UI
    public static readonly string EXUI_GameUI_UpdateStageBtn= "EXUI_GameUI_UpdateStageBtn";
    /// <summary>
    /// Sent with a visibility bool and one of the StageVisbleBox mask bits from EXHelpUtils.
    /// </summary>
    public static readonly string EXUI_GameUI_VisbleStageBtnBox= "EXUI_GameUI_VisbleStageBtnBox";
    public static readonly string EXUI_GameUI_AddChild= "EXUI_GameUI_AddChild";
    public static readonly string EXUI_GameUI_UpdateTipBtn= "EXUI_GameUI_UpdateTipBtn";
}
