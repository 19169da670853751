// Stands in for the maker's framework (SolsaVia/SunX): drag and drop of an entry onto drop targets.
using UnityEngine;
using SunX;

public class DragDataInfo
{
    public object Data;
}

namespace SunX
{
    public class UIDragEntry : MonoBehaviour
    {
        public virtual void BeginDrag(object data) { }
        public virtual void OnDrop(bool isDrop, DragDataInfo dragDataInfo) { }
        public virtual void ForceDestroy() { }
    }

    public class DropComponent : MonoBehaviour
    {
        public virtual bool DropJudge(DragDataInfo dragDataInfo)
        {
            return true;
        }

        public virtual void OnDrop(DragDataInfo dragDataInfo) { }
    }
}

namespace SolsaVia
{
    public class DragManager : SXSingleton<DragManager>
    {
        UIDragEntry m_Entry;
        DragDataInfo m_Info;
        DropComponent m_Target;

        public UIDragEntry BeginDrag(UIDragEntry entryPrefab, object data, DragDataInfo info, Transform layer = null)
        {
            ForceDestroy();
            m_Entry = Object.Instantiate(entryPrefab, layer != null ? layer : SXUIManager.SP.UIRoot, false);
            m_Info = info;
            m_Target = null;
            m_Entry.BeginDrag(data);
            return m_Entry;
        }

        // the pointer is over go (null: over nothing); true when go takes the drop
        public bool DragOver(GameObject go)
        {
            m_Target = null;
            DropComponent target = go != null ? go.GetComponent<DropComponent>() : null;
            if (m_Entry && judge(target))
            {
                m_Target = target;
            }
            return m_Target != null;
        }

        public void Drop()
        {
            if (!m_Entry)
            {
                return;
            }
            UIDragEntry entry = m_Entry;
            DragDataInfo info = m_Info;
            bool isDrop = judge(m_Target);
            if (isDrop)
            {
                m_Target.OnDrop(info);
            }
            m_Entry = null;
            m_Info = null;
            m_Target = null;
            entry.OnDrop(isDrop, info);
        }

        public void ForceDestroy()
        {
            if (!m_Entry)
            {
                return;
            }
            UIDragEntry entry = m_Entry;
            m_Entry = null;
            m_Info = null;
            m_Target = null;
            entry.ForceDestroy();
        }

        bool judge(DropComponent target)
        {
            if (!target || !target.gameObject.activeInHierarchy)
            {
                return false;
            }
            ISXRaycastFilter filter = target.GetComponent<ISXRaycastFilter>();
            if (filter != null && !filter.IsRaycastValid())
            {
                return false;
            }
            return target.DropJudge(m_Info);
        }
    }
}
