/*
 * Moves the camera to the new stage at once and returns true, so the base updates the stage
 * buttons right away.
 */
using UnityEngine;

public class EXStageTransitionDefault : EXStageTransitionBase {
    protected override bool transformLogic()
    {
        updateCamera();
        return true;
    }
}
