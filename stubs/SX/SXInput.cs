// Stands in for the maker's framework (SolsaVia/SunX): click listener, raycast filter and small button/image helpers.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SunX;

namespace SunX
{
    public interface ISXRaycastFilter
    {
        bool IsRaycastValid();
    }
}

namespace SolsaVia
{
    public class SXEventTriggerListener : MonoBehaviour, IPointerClickHandler, ISXRaycastFilter
    {
        public delegate void VoidDelegate(GameObject go, PointerEventData eventData);
        public event VoidDelegate OnClick;
        public bool RaycasetValid = true;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClick != null)
            {
                OnClick(gameObject, eventData);
            }
        }

        public bool IsRaycastValid()
        {
            return RaycasetValid;
        }
    }

    public class SXButtonScale : Button
    {
    }

    public class SXButtonToggle : MonoBehaviour
    {
        public bool isDisable;
    }

    public class SXImageGray : MonoBehaviour
    {
        bool m_IsGray;

        public bool IsGray
        {
            get { return m_IsGray; }
            set
            {
                m_IsGray = value;
                GetComponent<Image>().color = value ? Color.grey : Color.white;
            }
        }
    }
}
