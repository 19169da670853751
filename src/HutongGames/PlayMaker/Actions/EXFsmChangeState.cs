/*
 * PlayMaker action that switches another FSM to a named state through EXHelpUtils.ChangeFSMState.
 * That helper also handles an FSM that has not started yet. A null component is skipped.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXFsmChangeState : FsmStateAction
    {
        [RequiredField]
        public PlayMakerFSM FsmComponent;

        [RequiredField]
        public FsmString StateName;

        public override void OnEnter()
        {
            if (FsmComponent != null)
            {
                EXHelpUtils.ChangeFSMState(FsmComponent, StateName.Value);
            }
            Finish();
        }
    }
}
