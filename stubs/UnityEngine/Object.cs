// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph they live in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) Engine.s_Delayed.Add((Time.time + t, obj));
            else DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go) go.destroy();
            else if (obj is Component c && !(c is Transform)) c.m_GameObject.removeComponent(c);
            else obj.m_Destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays = false) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Engine.s_Building++;
            GameObject copy;
            try { copy = Engine.Clone(src, map); Engine.CopyFields(map); } finally { Engine.s_Building--; }
            foreach (Object o in map.Values) if (o is GameObject g) g.m_IsAsset = false;
            Engine.s_Roots.Add(copy);
            if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            Engine.Activate(copy);
            return (T)map[original];
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.m_DontDestroy = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true, m_IsAsset, m_DontDestroy;
        [NonSerialized] Transform m_Transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = Engine.s_Building > 0;
            m_Transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!m_IsAsset) Engine.s_Roots.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform => m_Transform;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && !m_Destroyed && !m_IsAsset && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            if (!value && was) Engine.Deactivate(this);
            m_ActiveSelf = value;
            if (value && activeInHierarchy) Engine.Activate(this);
        }

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault(c => (Object)(object)c);
        public Component GetComponent(Type t) => m_Components.FirstOrDefault(c => c && t.IsInstanceOfType(c));
        public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.m_IsAsset) return;
            list.AddRange(go.m_Components.OfType<T>());
            foreach (Transform c in go.transform.m_Children) collect(c.gameObject, list, includeInactive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return m_Transform;
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type) == null) AddComponent(r.m_Type);
            }
            var c = (Component)Activator.CreateInstance(t, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour mb) Engine.Wake(mb);
            return c;
        }

        internal void removeComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.m_Awoken)
            {
                if (activeInHierarchy && mb.enabled) Engine.Send(mb, "OnDisable");
                Engine.Send(mb, "OnDestroy");
            }
            c.m_Destroyed = true;
            m_Components.Remove(c);
        }

        internal void destroy()
        {
            if (activeInHierarchy) Engine.Deactivate(this);
            destroyTree();
            if (transform.m_Parent != null) transform.m_Parent.m_Children.Remove(transform);
            Engine.s_Roots.Remove(this);
        }

        void destroyTree()
        {
            foreach (Transform c in transform.m_Children.ToArray()) c.gameObject.destroyTree();
            foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.m_Awoken && !mb.m_Destroyed) Engine.Send(mb, "OnDestroy");
                mb.m_Destroyed = true;
            }
            foreach (Component c in m_Components) c.m_Destroyed = true;
            m_Destroyed = true;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type t) => m_GameObject.GetComponent(t);
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && mb.m_Awoken && gameObject.activeInHierarchy) Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => this && m_Enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> m_Children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public Transform root => m_Parent == null ? this : m_Parent.root;
        public Transform GetChild(int i) => m_Children[i];
        public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();
        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t?.m_Children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else Engine.s_Roots.Remove(gameObject);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            else if (!gameObject.m_IsAsset) Engine.s_Roots.Add(gameObject);
            if (worldPositionStays) position = world;
            bool now = gameObject.activeInHierarchy;
            if (was && !now) Engine.Deactivate(gameObject);
            if (!was && now) Engine.Activate(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal Type m_Type;
        public RequireComponent(Type type) { m_Type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenu : Attribute
    {
        public string menuName;
    }
}
