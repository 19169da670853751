// Stand-in for PlayMaker (HutongGames): FSM variables and an FSM's variable list.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class NamedVariable
    {
        public string Name;
        public bool UseVariable;
        protected bool m_HasValue;

        // "None": no variable named and no value given.
        public bool IsNone => string.IsNullOrEmpty(Name) && (UseVariable || !m_HasValue);
    }

    public abstract class NamedVariable<T> : NamedVariable
    {
        T m_Value;

        public T Value { get { return m_Value; } set { m_Value = value; m_HasValue = true; } }
    }

    public class FsmString : NamedVariable<string>
    {
        public static implicit operator FsmString(string v) => new FsmString { Value = v };
    }

    public class FsmInt : NamedVariable<int>
    {
        public static implicit operator FsmInt(int v) => new FsmInt { Value = v };
    }

    public class FsmFloat : NamedVariable<float>
    {
        public static implicit operator FsmFloat(float v) => new FsmFloat { Value = v };
    }

    public class FsmBool : NamedVariable<bool>
    {
        public static implicit operator FsmBool(bool v) => new FsmBool { Value = v };
    }

    public class FsmObject : NamedVariable<Object>
    {
        public static implicit operator FsmObject(Object v) => new FsmObject { Value = v };
    }

    public class FsmVector3 : NamedVariable<Vector3>
    {
        public static implicit operator FsmVector3(Vector3 v) => new FsmVector3 { Value = v };
    }

    public class FsmVariables
    {
        List<NamedVariable> m_Variables = new List<NamedVariable>();

        public T Add<T>(T variable) where T : NamedVariable
        {
            m_Variables.Add(variable);
            return variable;
        }

        public FsmInt FindFsmInt(string name) => (FsmInt)m_Variables.Find(v => v is FsmInt && v.Name == name);

        public FsmInt GetFsmInt(string name) => FindFsmInt(name);
    }
}
