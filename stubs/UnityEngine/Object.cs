// Stand-in of Unity's API: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        public HideFlags hideFlags;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool dontDestroyOnLoad;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// Only this bool test sees a destroyed object as gone. == is not overloaded here, so a
        /// destroyed object compared with null gives false, where Unity gives true.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        /// <summary>Removed at the end of the frame; a GameObject takes its children along.</summary>
        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null)) Engine.destroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.dontDestroyOnLoad = true;
        }

        /// <summary>Copies the whole tree of a GameObject with its components; references into the
        /// original tree are pointed at the matching copies.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            foreach (var pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, hideFlags = source.hideFlags };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            foreach (Component c in source.components)
                map[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParentLocal(copy.transform);
            return copy;
        }

        // Copies what Unity serializes: public and [SerializeField] fields of scripts, and the
        // stand-ins' own state, but nothing marked [NonSerialized].
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(engine || f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    // Lists and other non-Object references are shared with the original, and
                    // arrays are copied one level deep, where Unity's serialization deep-copies
                    // serializable fields.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object o && map.TryGetValue(o, out mapped)) return mapped;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool m_Active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { m_Active = value; }

        /// <summary>HOST: adds a component, as the editor does for a scene.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Active objects of the scene only.</summary>
        public static GameObject Find(string name)
        {
            // The name must match whole; Unity also takes a path of parent and child names split
            // by slashes.
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here; Unity throws a UnityException.
            return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            // A message that no script has is dropped silently; Unity by default logs an error
            // when there is no receiver.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        /// <summary>
        /// Changing enabled, like SetActive, sends no OnEnable or OnDisable, which Unity would
        /// call.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        /// <summary>Runs to its first yield at once; the rest is run by the frame loop.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        Vector3 m_LocalPosition;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        /// <summary>Keeps the world pose, as Unity does.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                SetParentLocal(value);
                position = p;
                rotation = r;
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = value;
            if (value != null) value.children.Add(this);
        }

        public Vector3 position
        {
            // The parent's scale is left out of position, where Unity's world position includes
            // it.
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_Parent.rotation * m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public void Rotate(Vector3 eulerAngles) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulerAngles); }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum HideFlags { None = 0, DontSave = 52 }
}
