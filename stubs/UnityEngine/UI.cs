// Stand-in for the Unity engine (UnityEngine, .UI, .Events, .EventSystems): UI components, events,
// camera and animator, keeping their state in memory; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Ignores tags and returns the first enabled Camera under any root, whereas Unity's
        /// Camera.main returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.s_Roots.SelectMany(r => r.GetComponentsInChildren<Camera>()).FirstOrDefault(c => c.enabled);
    }

    public class Collider2D : Behaviour { }

    /// <summary>Keeps the triggers, bools and the state last played.</summary>
    public class Animator : Behaviour
    {
        public HashSet<string> Triggers = new HashSet<string>();
        public Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public string State;
        public float NormalizedTime;

        public void SetTrigger(string name) => Triggers.Add(name);
        public void ResetTrigger(string name) => Triggers.Remove(name);
        public void SetBool(string name, bool value) => Bools[name] = value;
        public bool GetBool(string name) => Bools.TryGetValue(name, out bool v) && v;

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            State = stateName;
            NormalizedTime = normalizedTime;
        }

        public void Update(float deltaTime)
        {
            if (enabled) NormalizedTime += deltaTime;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        [SerializeField] internal List<(Object, string)> m_Persistent = new List<(Object, string)>();

        internal void AddPersistent(Object target, string method) => m_Persistent.Add((target, method));

        internal UnityEventBase Copy(Func<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            e.m_Persistent = m_Persistent.Select(p => (map(p.Item1), p.Item2)).ToList();
            return e;
        }

        protected void invokePersistent(object[] args)
        {
            foreach (var p in m_Persistent.ToList())
            {
                if (p.Item1) p.Item1.GetType().GetMethod(p.Item2).Invoke(p.Item1, p.Item1.GetType().GetMethod(p.Item2).GetParameters().Length == 0 ? null : args);
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction call) => m_Calls.Remove(call);
        public void RemoveAllListeners() => m_Calls.Clear();

        public void Invoke()
        {
            invokePersistent(null);
            foreach (UnityAction c in m_Calls.ToList()) c();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);

        public void Invoke(T0 arg0)
        {
            invokePersistent(new object[] { arg0 });
            foreach (UnityAction<T0> c in m_Calls.ToList()) c(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public enum EventTriggerType { PointerClick }

    public class EventTrigger : MonoBehaviour, IPointerClickHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerClick(PointerEventData eventData)
        {
            foreach (Entry e in triggers.Where(t => t.eventID == EventTriggerType.PointerClick).ToList()) e.callback.Invoke(eventData);
        }
    }

    /// <summary>Scene objects (not under a RectTransform) take taps only while the main camera's raycaster is enabled.</summary>
    public class Physics2DRaycaster : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public bool raycastTarget = true;

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        public void SetNativeSize()
        {
            // Sets a fixed 100 by 100 size whenever a sprite is set, whereas Unity sizes the rect
            // to the sprite's own pixel size.
            if (m_Sprite) ((RectTransform)transform).sizeDelta = new Vector2(100f, 100f);
        }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        /// <summary>
        /// Counts eight units per character, whereas Unity measures the text with its font, size
        /// and layout settings.
        /// </summary>
        public float preferredWidth => m_Text.Length * 8f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                // Always clamps to 0–1 because this class has no minValue or maxValue, whereas
                // Unity clamps to those limits.
                value = Mathf.Clamp01(value);
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
