/*
 * PlayMaker action that plays an AudioClip through an EXAudioCtrl on the FSM's GameObject,
 * creating the component if it is absent. It finishes on entry, and leaving the state can stop a
 * looped clip.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXAudioPlay : FsmStateAction
    {
        [ObjectType(typeof(AudioClip))]
        public FsmObject audioClip;
        public FsmBool isLoop;
        public FsmFloat delayTime;
        public FsmBool stopOnExit;
        EXAudioCtrl m_EXAudioCtrl;
        public override void OnEnter()
        {
            if (m_EXAudioCtrl == null)
            {
                m_EXAudioCtrl = Fsm.GameObject.GetComponent<EXAudioCtrl>();
                if (!m_EXAudioCtrl)
                {
                    m_EXAudioCtrl = Fsm.GameObject.AddComponent<EXAudioCtrl>();
                }
            }
            // The FsmObject is cast with as, so a value that is not an AudioClip reaches the
            // controller as null.
            m_EXAudioCtrl.PlaySoundFSMAction(audioClip.Value as AudioClip, delayTime.Value, isLoop.Value);
            Finish();
        }

        public override void OnExit()
        {
            // Both isLoop and stopOnExit must be set for the clip to be stopped when the state
            // exits.
            if (isLoop.Value && stopOnExit.Value)
            {
                m_EXAudioCtrl.StopLoopSound(audioClip.Value as AudioClip);
            }
        }


    }
}
