/*
 * Passes each stage change to the FSM's StartStageTransform state. Because transformLogic returns
 * false, the base skips the button update, and TransformMiddle then moves the camera and updates
 * the buttons.
 */
using UnityEngine;

public class EXStageTransitionPlayMaker : EXStageTransitionBase {
    private PlayMakerFSM m_PlayMakerFSM;

    protected override void init()
    {
        m_PlayMakerFSM = GetComponent<PlayMakerFSM>();
    }

    protected override bool transformLogic()
    {
        m_PlayMakerFSM.SetState("StartStageTransform");

        return false;
    }

    public void TransformMiddle()
    {
        updateCamera();
        updateGUIStageBtn();
    }

    public void TransformEnd()
    {
    }
}
