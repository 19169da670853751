/*
 * PlayMaker action that plays a sound effect by string ID through an EXAudioCtrl on the FSM's
 * GameObject, adding that component if it is missing. It finishes at once, but OnExit still runs
 * when the state is left, so a looping sound can be stopped there.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXAudioIDPlay : FsmStateAction
    {
        public FsmString audioID;
        public FsmBool isLoop;
        public FsmFloat delayTime;
        public FsmBool stopOnExit;
        EXAudioCtrl m_EXAudioCtrl;
        public override void OnEnter()
        {
            // The controller is cached after the first lookup and reused on later entries.
            if (m_EXAudioCtrl == null)
            {
                m_EXAudioCtrl = Fsm.GameObject.GetComponent<EXAudioCtrl>();
                if (!m_EXAudioCtrl)
                {
                    m_EXAudioCtrl = Fsm.GameObject.AddComponent<EXAudioCtrl>();
                }
            }

            m_EXAudioCtrl.PlaySFXFSMAction(audioID.Value, delayTime.Value, isLoop.Value);
            Finish();
        }

        public override void OnExit()
        {
            // Only looping sounds with stopOnExit set are stopped. One-shot sounds play to their
            // end.
            if (isLoop.Value && stopOnExit.Value)
            {
                m_EXAudioCtrl.StopLoopSFX(audioID.Value);
            }
        }

      

    }
}
