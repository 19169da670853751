/*
 * PlayMaker action that makes a target GameObject accept dropped bag items. On entry it gets or
 * adds an EXItemDropComponent, enables its raycast and subscribes a drop handler. The action
 * finishes immediately, but the subscription lasts until the state exits, where it is removed.
 * When an item is dropped, the handler can write the item's ID into an int variable of a named FSM
 * on that object. It then sets whether the item is consumed and sends the configured event.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXItemDrop : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [UIHint(UIHint.FsmName)]
        public FsmString fsmName;
        [UIHint(UIHint.FsmBool)]
        public FsmBool isDeleteItem = true;
        [UIHint(UIHint.FsmInt)]
        public FsmString variableName;   
        public FsmEvent  Event;

        EXItemDropComponent m_ItemDropComponent;
        private GameObject go;
        /// <summary>
        /// goLastFrame and fsmNameLastFrame remember which object and name the cached fsm was found
        /// for.
        /// </summary>
        private GameObject goLastFrame;
        private string fsmNameLastFrame;

        PlayMakerFSM fsm;
        public override void OnEnter()
        {
            go = Fsm.GetOwnerDefaultTarget(gameObject);
            // With no target there is no subscription, and the action simply finishes.
            if (go != null)
            {
                m_ItemDropComponent = go.GetComponent<EXItemDropComponent>();

                if (!m_ItemDropComponent)
                {
                    m_ItemDropComponent = go.AddComponent<EXItemDropComponent>();
                }

                m_ItemDropComponent.RaycasetValid = true;

                m_ItemDropComponent.OnDropHandle += onPointerClick;
               
            }

            Finish();

        }



        public override void OnExit()
        {
            if (m_ItemDropComponent != null)
            {
                m_ItemDropComponent.RaycasetValid = false;
                m_ItemDropComponent.OnDropHandle -= onPointerClick;
                // The component reference is dropped so the next entry looks it up again on what
                // may be a different target.
                m_ItemDropComponent = null;
            }

        }

        void onPointerClick(DragDataInfo dragDataInfo)
        {
             // The drag payload is expected to be an EXItemDragDataObject, which carries the
             // item's Vo.ID and its IsDelete flag.
             var data = dragDataInfo.Data as EXItemDragDataObject;

            if (!fsmName.IsNone)
            {
                //We need to cache the fsm because we can't search by name every frame. That's just way too slow.
                if (this.go != goLastFrame || this.fsmName.Value != fsmNameLastFrame)
                {
                    goLastFrame = this.go;
                    fsmNameLastFrame = fsmName.Value;

                    fsm = ActionHelpers.GetGameObjectFsm(this.go, fsmName.Value);
                }

                // When the FSM is not found the handler returns here, so IsDelete is not set and
                // Event is not sent.
                if (fsm == null)
                {
                    LogWarning("Could not find FSM: " + fsmName.Value);
                    return;
                }

                FsmInt idValue = fsm.FsmVariables.GetFsmInt(variableName.Value);

                if (idValue != null)
                {
                    idValue.Value = data.Vo.ID;
                }
                else
                {
                    // A missing variable only logs a warning, and the drop still goes on to set
                    // IsDelete and send the event.
                    LogWarning("Could not find variable: " + variableName.Value);
                }
            }

            // Sets whether the drag system should remove the item after this drop.
            data.IsDelete = isDeleteItem.Value;

            Fsm.Event(Event);

        }
    }
}
