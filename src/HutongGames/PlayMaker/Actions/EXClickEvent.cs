/*
 * PlayMaker action that turns clicks on the FSM's GameObject into an FSM event. It gets or adds an
 * SXEventTriggerListener, enables its raycast and subscribes to OnClick. The subscription lasts
 * until the state exits, even though the action finishes on entry.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
   [ActionCategory("EscapeX")]
   public class EXClickEvent : FsmStateAction
   {
        public FsmEventTarget EventTarget;
        public FsmEvent Event;
        SXEventTriggerListener m_EventListener;

        public override void OnEnter()
        {
            // The listener is looked up once and kept for later entries of the state.
            if (m_EventListener == null)
            {
                m_EventListener = Fsm.GameObject.GetComponent<SXEventTriggerListener>();

                if (!m_EventListener)
                {
                    m_EventListener = Fsm.GameObject.AddComponent<SXEventTriggerListener>();
                }
            }

            m_EventListener.RaycasetValid = true;

            // Each entry adds the handler once and each exit removes it once, so entries and exits
            // must stay paired to avoid duplicate events.
            m_EventListener.OnClick += onPointerClick;


            Finish();

        }


        public override void OnExit()
        {
            if (m_EventListener != null)
            {
                m_EventListener.RaycasetValid = false;
                m_EventListener.OnClick -= onPointerClick;
            }
            
        }

        void onPointerClick(GameObject go, PointerEventData eventData)
        {
            // Sends the event to the configured target on every click while the state is active.
            Fsm.Event(EventTarget, Event);
        }

    }
}
