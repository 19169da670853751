/*
 * PlayMaker action that shows or hides the stage button box by sending the visibility event tagged
 * with the camera mask bit, then finishes.
 */
using SolsaVia;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXCameraVisbleStageBox : FsmStateAction
    {
        public FsmBool Visble;
        public override void OnEnter()
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox,Visble.Value, EXHelpUtils.StageVisbleBox_Camera_Mask);
            Finish();
        }
    }
}
