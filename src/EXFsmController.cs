/*
 * Scene-wide registry that maps PlayMaker components to their FSMs, so a state change can be
 * requested by component. SP is set in Awake and is null before then. ChangeFSMState ignores
 * components that were never added or were removed, and adding the same component twice throws
 * because Dictionary.Add rejects duplicate keys.
 */
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

public class EXFsmController : MonoBehaviour {
    private static EXFsmController m_SP;
    private Dictionary<PlayMakerFSM, Fsm> m_Maps;

    public static EXFsmController SP
    {
        get
        {
            return m_SP;
        }
    }

    private void Awake()
    {
        m_Maps = new Dictionary<PlayMakerFSM, Fsm>(64);
        m_SP = this;
    }

    public void AddFsm(PlayMakerFSM pmFSM)
    {
        m_Maps.Add(pmFSM, pmFSM.Fsm);
    }

    public void RemoveFsm(PlayMakerFSM pmFSM)
    {
        if (m_Maps.ContainsKey(pmFSM))
        {
            m_Maps.Remove(pmFSM);
        }
    }

    public void ChangeFSMState(PlayMakerFSM pmFSM,string stateName)
    {
        Fsm fsm;
        if (m_Maps.TryGetValue(pmFSM, out fsm))
        {
            fsm.SetState(stateName);
        }
    }
}
