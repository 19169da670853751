/*
 * Plays the enter animation when a collider whose name is in the bag item's trigger list starts
 * overlapping this object, and the exit animation when the last such collider leaves.
 */
using UnityEngine;
using SunX;

public class EXItemDragTriggerAnimate : EXItemDragTriggerBase {
    [SerializeField]
    private string EnterAnimateName;
    [SerializeField]
    private string ExitAnimateName;

    private Animator m_Animator;
    /// <summary>
    /// Number of matching colliders now overlapping. With two overlapping, one leaving keeps the
    /// enter state; only when both have left does the exit animation play.
    /// </summary>
    private int m_Count = 0;
    private Animator animator
    {
        get
        {
            if (m_Animator == null)
            {
                m_Animator = GetComponent<Animator>();
            }
            return m_Animator;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (System.Array.IndexOf<string>(m_BagItemVo.Triggers, collision.name) >= 0)
        {
            if (m_Count == 0)
            {
                animator.Play(EnterAnimateName);
            }
            ++m_Count;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (System.Array.IndexOf<string>(m_BagItemVo.Triggers, collision.name) >= 0)
        {
            --m_Count;
            if (m_Count == 0)
            {
                animator.Play(ExitAnimateName);
            }
        }
    }
}
