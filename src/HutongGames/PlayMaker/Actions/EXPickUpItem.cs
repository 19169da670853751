/*
 * PlayMaker action that picks up an item. With IsExecute set it broadcasts PickUpItem at once on
 * entry. Otherwise it waits for a click on the FSM's GameObject through an SXEventTriggerListener,
 * then broadcasts the pickup and sends PickUpEvent. The click hookup lasts until the state exits.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXPickUpItem : FsmStateAction
    {
        public FsmInt ItemID;
        public FsmBool IsExecute;
        public FsmEvent PickUpEvent;

        SXEventTriggerListener m_EventListener;
        public override void OnEnter()
        {
            // The immediate path sends only the broadcast. PickUpEvent is sent only by the click
            // path.
            if (IsExecute.Value)
            {
                SXEventManager.SP.ExecuteEvent(EXEvent.PickUpItem, ItemID.Value);
            }
            else
            {
                // The listener is found or added once and reused on later entries.
                if (m_EventListener == null)
                {
                    m_EventListener = Fsm.GameObject.GetComponent<SXEventTriggerListener>();

                    if (!m_EventListener)
                    {
                        m_EventListener = Fsm.GameObject.AddComponent<SXEventTriggerListener>();
                    }
                }

                m_EventListener.RaycasetValid = true;

                m_EventListener.OnClick += onPointerClick;
            }


            Finish();

        }


        public override void OnExit()
        {
            // It is safe to run after an immediate pickup too, because removing a handler that was
            // never added has no effect.
            if (m_EventListener != null)
            {
                m_EventListener.RaycasetValid = false;
                m_EventListener.OnClick -= onPointerClick;
            }

        }

        void onPointerClick(GameObject go, PointerEventData eventData)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.PickUpItem, ItemID.Value);
            Fsm.Event(PickUpEvent);
        }

    }
}
