/*
 * PlayMaker action that switches FsmComponent to StateName when this FSM receives an event whose
 * name equals listenerEvent. For a matching event it returns eatEvents, so the event can be
 * consumed; otherwise it returns false.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("EscapeXAnimator")]
public class EXAnimatorEventToState : FsmStateAction
{
    [RequiredField]
    public PlayMakerFSM FsmComponent;
    [RequiredField]
    public FsmString StateName;
    [RequiredField]
    public FsmString listenerEvent;
    public bool eatEvents;

    public override bool Event(FsmEvent fsmEvent)
    {
        if (listenerEvent != null && listenerEvent.Value == fsmEvent.Name)
        {
            if (FsmComponent != null)
            {
                EXHelpUtils.ChangeFSMState(FsmComponent,StateName.Value);
            }

            return eatEvents;
        }

        return false;
    }
}
