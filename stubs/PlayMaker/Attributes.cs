// Stand-in for PlayMaker (HutongGames): the action attributes the editor reads; declared only.
using System;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory { Vector2 }

    public enum UIHint { FsmName, FsmBool, FsmInt }

    public sealed class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category) { }
        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public sealed class RequiredFieldAttribute : Attribute { }

    public sealed class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }

    public sealed class ObjectTypeAttribute : Attribute
    {
        public ObjectTypeAttribute(Type type) { }
    }

    public sealed class HasFloatSliderAttribute : Attribute
    {
        /// <summary>
        /// This stub discards the bounds, whereas PlayMaker's attribute keeps them for the
        /// inspector's slider.
        /// </summary>
        public HasFloatSliderAttribute(float min, float max) { }
    }

    public sealed class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { }
    }
}
