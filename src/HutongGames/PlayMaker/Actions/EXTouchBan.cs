/*
 * PlayMaker action that blocks or allows input, either globally through the input module or only
 * for scene objects.
 */
using SolsaVia;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXTouchBan : FsmStateAction
    {
        public FsmBool IsGlobal;
        public FsmBool Ban;
        public override void OnEnter()
        {
            // The global path sets only the input module's Ban flag and sends no event.
            if (IsGlobal.Value)
            {
                SXDirector.SP.SXInputModule.Ban = Ban.Value;
            }
            else
            {
                Physics2DRaycaster mainPhysics2DRaycaster = SXDirector.SP.MainCamera.GetComponent<Physics2DRaycaster>();

                if (mainPhysics2DRaycaster)
                {
                    // The local path turns off the main camera's 2D raycaster and broadcasts
                    // GameTouchBan with the flag inverted, so true means allowed.
                    mainPhysics2DRaycaster.enabled = !Ban.Value;
                }
                 

                SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, !Ban.Value);
            }

            Finish();
        }

    }
}
