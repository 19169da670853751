/*
 * PlayMaker action that jumps an Animator to the first frame of a named state, samples that pose
 * with a zero-time update and disables the Animator, leaving it frozen at the start. Unlike
 * EXAnimatorStop, the time is fixed at 0. It finishes on entry.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeXAnimator")]
    public class EXAnimatorStopStart : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(Animator))]
        public FsmOwnerDefault gameObject;

        public FsmString stateName;

        public FsmInt layer;

        private Animator _animator;
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go == null)
            {
                Finish();
                return;
            }

            _animator = go.GetComponent<Animator>();

            DoAnimatorPlay();

            Finish();
        }

        private void DoAnimatorPlay()
        {
            if (_animator != null)
            {
                // Unset layer becomes -1, so the Animator looks for the state on any layer.
                var iLayer = layer.IsNone ? -1 : layer.Value;

                _animator.Play(stateName.Value, iLayer, 0.0f);

                _animator.Update(0.0f);
                _animator.enabled = false;
            }
        }


    }
}
