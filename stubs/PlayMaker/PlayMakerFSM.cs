// Stand-in for PlayMaker (HutongGames): the FSM component and the global variables asset.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    Fsm m_Fsm;

    public Fsm Fsm => m_Fsm ??= new Fsm(this);
    public FsmVariables FsmVariables => Fsm.Variables;
    public string FsmName { get { return Fsm.Name; } set { Fsm.Name = value; } }

    public void SetState(string stateName)
    {
        Fsm.SetState(stateName);
    }

    void Start()
    {
        Fsm.Start();
    }

    void Update()
    {
        Fsm.Update();
    }

    void OnEnable()
    {
        if (Fsm.Initialized && Fsm.RestartOnEnable) Fsm.Start();
    }

    void OnDisable()
    {
        if (Fsm.RestartOnEnable) Fsm.Stop();
    }
}

public class PlayMakerGlobals : ScriptableObject
{
    static PlayMakerGlobals s_Instance;

    static PlayMakerGlobals()
    {
        Engine.Resetting += () => s_Instance = null;
    }

    public static PlayMakerGlobals Instance => s_Instance ??= Resources.Load<PlayMakerGlobals>("PlayMakerGlobals");

    public string[] IntVariables;
    FsmVariables m_Variables;

    public FsmVariables Variables
    {
        get
        {
            if (m_Variables == null)
            {
                m_Variables = new FsmVariables();
                foreach (string name in IntVariables) m_Variables.Add(new FsmInt { Name = name });
            }
            return m_Variables;
        }
    }
}
