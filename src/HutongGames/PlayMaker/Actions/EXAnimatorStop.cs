/*
 * PlayMaker action that puts an Animator into a given state at a chosen normalized time, evaluates
 * that pose at once and then disables the Animator, so the object stays frozen on that frame. It
 * runs once on entry and finishes immediately.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeXAnimator")]
    public class EXAnimatorStop : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(Animator))]
        public FsmOwnerDefault gameObject;

        public FsmString stateName;

        public FsmInt layer;

        public FsmFloat normalizedTime;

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
        void DoAnimatorPlay()
        {
            if (_animator != null)
            {

                // Unset layer becomes -1, which lets the Animator find the state on any layer.
                // Unset time becomes 0, the start of the clip, and 1 would show its end.
                var iLayer = layer.IsNone ? -1 : layer.Value;
                var fNormalizedTime = normalizedTime.IsNone ? 0 : normalizedTime.Value;
                _animator.Play(stateName.Value, iLayer, fNormalizedTime);

                // A zero-length update applies the pose right away. Without it, disabling the
                // Animator on the next line would leave the old pose shown.
                _animator.Update(0.0f);
                _animator.enabled=false;

            }
        }
    }
}
