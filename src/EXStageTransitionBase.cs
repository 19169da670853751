/*
 * Base for moving between numbered stages, from 1 to the total. Init must run first: it reads the
 * camera and stage spacing, binds the PlayMaker global EXGlobalCurStage, places the camera,
 * updates the stage buttons and listens for ChangeStage. Each subclass decides in transformLogic
 * how a change is shown, and whether the buttons update at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SunX;

[DisallowMultipleComponent]
public abstract class EXStageTransitionBase : MonoBehaviour {
    protected Camera m_Camera;
    protected float m_Interval;

    private int m_CurStage;
    private int m_TotalStage;
    private FsmInt m_PMCurStage;

    public void Init(int stage,int totalStage)
    {
        m_TotalStage = totalStage;

        m_Camera = SXDirector.SP.MainCamera;
        m_Interval = EXConfig.SP.EXStageTransitionInterval;

        m_PMCurStage = PlayMakerGlobals.Instance.Variables.FindFsmInt("EXGlobalCurStage");
        setCurStage(stage);

        init();
        updateCamera();
        updateGUIStageBtn();
        // With a second argument, that argument is the absolute stage; otherwise the first
        // argument is an offset. For example, args (-1) at stage 3 asks for stage 2.
        SXEventManager.SP.AddEvent(EXEvent.ChangeStage, (tag, args) => Transform(args.Length > 1 ? (int)args[1] : m_CurStage + (int)args[0]), this);
    }

    void OnDestroy() { SXEventManager.SP.RemoveAllEvent(this); }

    public int Transform(int stage)
    {
        if (m_CurStage == stage)
        {
            return m_CurStage;
        }
        setCurStage(stage);

        if (transformLogic())
        {
            updateGUIStageBtn();
        }

        return m_CurStage;
    }

    protected virtual void init() { }

    protected abstract bool transformLogic();

    protected void updateCamera()
    {
        Vector3 pos = m_Camera.transform.position;
        // Stage 1 sits at x = 0 and each later stage one interval further right; with 8.55
        // spacing, stage 3 gives x = 17.1.
        pos.x = (m_CurStage - 1) * m_Interval;
        m_Camera.transform.position = pos;

        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, true, EXHelpUtils.StageVisbleBox_Switch_Mask);
    }

    protected void updateGUIStageBtn()
    {
        // Button type is -1 with one stage or fewer, 0 at the first stage, 2 at the last and 1 in
        // between.
        int type = -1;

        if (m_TotalStage > 1)
        {
            if (m_CurStage <= 1)
            {
                type = 0;
            }
            else if (m_CurStage >= m_TotalStage)
            {
                type = 2;
            }
            else
            {
                type = 1;
            }
        }

        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateStageBtn, type);
    }

    protected int CurStage
    {
        get
        {
            return m_CurStage;
        }
    }

    private void setCurStage(int stage)
    {
        if (m_CurStage == stage)
        {
            return;
        }

        // Out-of-range values are clamped: 0 becomes 1, and 5 out of 4 stages becomes 4. The
        // result is then copied into the PlayMaker global.
        if (stage < 1)
        {
            m_CurStage = 1;
        }
        else if (stage > m_TotalStage)
        {
            m_CurStage = m_TotalStage;
        }
        else
        {
            m_CurStage = stage;
        }

        if (m_PMCurStage != null)
        {
            m_PMCurStage.Value = m_CurStage;
        }
    }
}
