/*
 * PlayMaker action for an FSM's entry state: it stops the FSM from restarting when its GameObject
 * is re-enabled, and finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXInitState : FsmStateAction
    {
        public override void Awake()
        {
            base.Awake();

            // Set in Awake so it takes effect before the first enable and disable cycle.
            Fsm.RestartOnEnable = false;
        }


        public override void OnEnter()
        {
            base.OnEnter();
            Finish();
        }
    }
}
