/*
 * Game-wide settings kept in a ScriptableObject asset named EXConfig under Resources, loaded on
 * first access to SP. It supplies the level add type and the open level count. It also gives the
 * horizontal spacing between stages, which stage transitions use to place the camera, and the
 * Resources folder prefix for audio clips.
 */
using UnityEngine;

public enum EXLevelAddType
{
    AdsAdd,
    ClickAdd,
}

[CreateAssetMenu(menuName = "EscapeX/EXConfig")]
public class EXConfig : ScriptableObject
{
    private static EXConfig m_instance;

    [SerializeField]
    private EXLevelAddType m_Type;

    [SerializeField]
    private int m_OpenLevelNum = 3;

    [SerializeField]
    private float m_EXStageTransitionInterval = 8.55f;

    [SerializeField]
    private string m_AudioRootPath = "Audio/";

    public static EXConfig SP
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = Resources.Load<EXConfig>("EXConfig");
            }

            return m_instance;
        }
    }

    public void Init()
    {
        
    }

    public EXLevelAddType Type
    {
        get
        {
            return m_Type;
        }
    }

    public int OpenLevelNum
    {
        get
        {
            return m_OpenLevelNum;
        }
    }

    public float EXStageTransitionInterval
    {
        get
        {
            return m_EXStageTransitionInterval;
        }
    }

    public static string AudioRootPath
    {
        get
        {
            return SP.m_AudioRootPath;
        }
    }
}
