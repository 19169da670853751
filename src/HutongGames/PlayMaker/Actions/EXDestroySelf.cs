/*
 * PlayMaker action that destroys a target GameObject, either at once or after a delay in seconds,
 * and finishes whether or not the target exists.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXDestroySelf : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [HasFloatSlider(0, 5)]
        public FsmFloat delay;

        public override void Reset()
        {
            // The delay defaults to 0, which means immediate destruction. The inspector slider
            // limits it to 0–5.
            delay = 0f;
        }
        // Code that runs on entering the state.
        public override void OnEnter()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                // Zero or a negative delay both take the immediate path. For example, 1.5 destroys
                // the object 1.5 seconds later.
                if (delay.Value <= 0f)
                {
                    Object.Destroy(go);
                }
                else
                {
                    Object.Destroy(go, delay.Value);
                }
            }
            Finish();
        }
    }
}
