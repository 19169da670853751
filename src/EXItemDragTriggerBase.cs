/*
 * Holds the bag item whose trigger names subclasses match against; the reference is cleared on
 * destroy.
 */
using UnityEngine;

public class EXItemDragTriggerBase : MonoBehaviour {
    protected BagItemVo m_BagItemVo;

    public void SetBagItemVo(BagItemVo bagItemVo)
    {
        m_BagItemVo = bagItemVo;
    }
    
    void OnDestroy()
    {
        m_BagItemVo = null;
    }
}
