/*
 * Loads a WordConfig asset from Resources on first access to SP and exposes its serialized half
 * width, half height, Ypoint and speed values read-only.
 */
using PendingList;
using UnityEngine;

[CreateAssetMenu(menuName = "WordGame/WordConfig")]
public class WordConfig : ScriptableObject
{
    //单例
    private static WordConfig m_instance;

    public static WordConfig SP
    {
        get
        {
            // If no asset named WordConfig exists, SP returns null and tries the load again on
            // each later access.
            if (m_instance == null)
            {
                m_instance = Resources.Load<WordConfig>("WordConfig");
            }

            return m_instance;
        }
    }

    public void Init()
    {
        
    }

    [SerializeField] private float m_ImgWHalf = 4.8f;

    public float ImgWHalf
    {
        get { return m_ImgWHalf; }
    }

    [SerializeField] private float m_ImgHHalf = 7.2f;

    public float ImgHHalf
    {
        get { return m_ImgHHalf; }
    }

    [SerializeField] private float m_Ypoint = 1;

    public float Ypoint
    {
        get { return m_Ypoint; }
    }

    [SerializeField] private float m_Speed = 0.6f;

    public float Speed
    {
        get { return m_Speed; }
    }
}
