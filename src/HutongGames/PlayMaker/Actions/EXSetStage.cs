/*
 * PlayMaker action that broadcasts ChangeStage with a fixed first argument of 0 and the chosen
 * stage number, then finishes.
 */
using SolsaVia;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXSetStage : FsmStateAction
    {
        public FsmInt Stage;
        public override void OnEnter()
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, 0, Stage.Value);
            Finish();
        }
    }
}
