/*
 * Shared static helpers: a state switch for PlayMaker FSMs that works before and after
 * initialization, bit masks that tag stage-box visibility requests, and a mapping from the device
 * language to a short language code.
 */
using UnityEngine;

public class EXHelpUtils
{
    public static RectTransform ItemDragLayer;

    public static void ChangeFSMState(PlayMakerFSM fsmComponent,string stateName)
    {
        // A running FSM jumps to the named state at once. One not yet initialized gets the name as
        // its start state, so it begins there when it starts.
        if (fsmComponent.Fsm.Initialized)
        {
            fsmComponent.Fsm.SetState(stateName);
        }
        else
        {
                fsmComponent.Fsm.StartState = stateName;
        }
    }

    /// <summary>
    /// Single-bit flags (1 and 2) that tell which source sent a VisbleStageBtnBox request.
    /// EXCameraVisbleStageBox sends the Camera bit.
    /// </summary>
    public static readonly int StageVisbleBox_Switch_Mask = 1 << 0;

    public static readonly int StageVisbleBox_Camera_Mask = 1 << 1;


    public static string SystemLanguage
    {
        get
        {
            UnityEngine.SystemLanguage language = Application.systemLanguage;

            // Both Chinese and ChineseSimplified map to zh-cn. Any language not listed, including
            // Unknown, falls through to en.
            if (language == UnityEngine.SystemLanguage.ChineseSimplified ||
                language == UnityEngine.SystemLanguage.Chinese)
            {
                return "zh-cn";
            }
            else
            if (language == UnityEngine.SystemLanguage.ChineseTraditional)
            {
                return "zh-hk";
            }
            else
            if (language == UnityEngine.SystemLanguage.Japanese)
            {
                return "jp";
            }
            else
            if (language == UnityEngine.SystemLanguage.Korean)
            {
                return "ko";
            }
            else
            {
                return "en";
            }

         }
    }
}
