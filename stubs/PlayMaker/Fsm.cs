// Stand-in for PlayMaker (HutongGames): the state machine, its actions, events and targets.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        class State
        {
            public FsmStateAction[] Actions;
            public Dictionary<string, string> Transitions = new Dictionary<string, string>();
        }

        Dictionary<string, State> m_States = new Dictionary<string, State>();
        State m_Active;

        public Fsm(PlayMakerFSM owner)
        {
            Owner = owner;
        }

        public PlayMakerFSM Owner { get; }
        public GameObject GameObject => Owner.gameObject;
        public string Name = "FSM";
        public FsmVariables Variables = new FsmVariables();
        public string StartState;
        public bool Initialized;
        public bool RestartOnEnable = true;
        public string ActiveStateName { get; private set; }

        public void AddState(string name, params FsmStateAction[] actions)
        {
            foreach (FsmStateAction a in actions) a.Fsm = this;
            m_States[name] = new State { Actions = actions };
            StartState ??= name;
        }

        public void AddTransition(string state, string eventName, string toState)
        {
            m_States[state].Transitions[eventName] = toState;
        }

        public void Start()
        {
            if (!Initialized)
            {
                Initialized = true;
                foreach (State s in m_States.Values)
                    foreach (FsmStateAction a in s.Actions) a.Awake();
            }
            if (StartState != null) SetState(StartState);
        }

        public void Stop()
        {
            exitActive();
            m_Active = null;
            ActiveStateName = null;
        }

        public void SetState(string name)
        {
            State state = m_States[name];
            exitActive();
            m_Active = state;
            ActiveStateName = name;
            foreach (FsmStateAction a in state.Actions)
            {
                a.Finished = false;
                a.OnEnter();
                if (m_Active != state) return;
            }
            checkFinished(state);
        }

        public void Update()
        {
            State state = m_Active;
            if (state == null) return;
            bool ran = false;
            foreach (FsmStateAction a in state.Actions)
            {
                if (a.Finished) continue;
                ran = true;
                a.OnUpdate();
                if (m_Active != state) return;
            }
            if (ran) checkFinished(state);
        }

        public void Event(FsmEvent fsmEvent)
        {
            State state = m_Active;
            if (fsmEvent == null || state == null) return;
            foreach (FsmStateAction a in state.Actions)
                if (a.Event(fsmEvent) || m_Active != state) return;
            if (state.Transitions.TryGetValue(fsmEvent.Name, out string to)) SetState(to);
        }

        public void Event(FsmEventTarget eventTarget, FsmEvent fsmEvent)
        {
            Fsm fsm = eventTarget != null && eventTarget.fsmComponent != null ? eventTarget.fsmComponent.Fsm : this;
            fsm.Event(fsmEvent);
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            // This stub uses the owner whenever no GameObject is set, whereas PlayMaker decides by
            // the owner option of FsmOwnerDefault.
            return ownerDefault.GameObject is null ? GameObject : ownerDefault.GameObject;
        }

        void exitActive()
        {
            if (m_Active == null) return;
            foreach (FsmStateAction a in m_Active.Actions) a.OnExit();
        }

        void checkFinished(State state)
        {
            if (m_Active == state && Array.TrueForAll(state.Actions, a => a.Finished)) Event(FsmEvent.Finished);
        }
    }

    public abstract class FsmStateAction
    {
        // As the editor does for a new action: Reset, then the inspector's serialized fields are never null.
        protected FsmStateAction()
        {
            Reset();
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(this) == null && (t.IsSubclassOf(typeof(NamedVariable)) || t == typeof(FsmOwnerDefault) || t == typeof(FsmEventTarget)))
                    f.SetValue(this, Activator.CreateInstance(t));
            }
        }

        public Fsm Fsm { get; set; }
        public bool Finished { get; set; }

        public virtual void Reset() { }
        public virtual void Awake() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public virtual void OnExit() { }
        public virtual bool Event(FsmEvent fsmEvent) => false;

        public void Finish()
        {
            Finished = true;
        }

        public void LogWarning(string text)
        {
            // In this stub the warning goes to standard output, not to Unity's console as in
            // PlayMaker.
            Console.WriteLine("PlayMaker warning: " + text);
        }
    }

    public class FsmEvent
    {
        public static readonly FsmEvent Finished = new FsmEvent("FINISHED");

        public FsmEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class FsmEventTarget
    {
        public PlayMakerFSM fsmComponent;
    }

    public class FsmOwnerDefault
    {
        public GameObject GameObject;
    }

    public static class ActionHelpers
    {
        public static PlayMakerFSM GetGameObjectFsm(GameObject go, string fsmName)
        {
            return Array.Find(go.GetComponents<PlayMakerFSM>(), f => f.FsmName == fsmName);
        }
    }
}
