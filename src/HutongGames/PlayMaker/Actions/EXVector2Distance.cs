/*
 * PlayMaker action that stores the 2D distance between two Vector3 variables, either once or every
 * frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Vector2)]
    public class EXVector2Distance : FsmStateAction
    {
        [RequiredField]
        public FsmVector3 oneVariable;

        [RequiredField]
        public FsmVector3 towVariable;

        [RequiredField]
        public FsmFloat storeDistance;

        public bool everyFrame;
        
        public override void Reset()
        {
            this.oneVariable = null;
            // The second input is reset to variable mode, so the inspector asks for an FSM
            // variable rather than a constant.
            this.towVariable = new FsmVector3
            {
                UseVariable = true
            };
            this.everyFrame = false;
        }
        
        public override void OnEnter()
        {
            this.DoVector2Distance();
            // With everyFrame set the action keeps running, and OnUpdate recomputes the distance
            // each frame.
            if (!this.everyFrame)
            {
                base.Finish();
            }
        }

        public override void OnUpdate()
        {
            this.DoVector2Distance();
        }
        
        private void DoVector2Distance()
        {
            // The Vector3 values convert to Vector2, which drops z. For example, (0,0,5) and
            // (3,4,0) give 5.
            this.storeDistance.Value = Vector2.Distance(this.oneVariable.Value, this.towVariable.Value);
        }
    }
}
