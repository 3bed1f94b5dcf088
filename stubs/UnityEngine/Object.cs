// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours and
// transforms, with only the members the game calls. Not the engine: a plain replacement that lets
// the game's scripts run in a console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = string.Empty;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_Destroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_Destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        /// <summary>
        /// Active objects only; the array's element type is the asked type, so it can be cast.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.s_All.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                found.AddRange(go.m_Components.Where(c => type.IsInstanceOfType(c)));
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++)
            {
                result.SetValue(found[i], i);
            }
            return (Object[])result;
        }

        public override bool Equals(object other)
        {
            // Plain reference equality, so a destroyed object does not Equal null here, while
            // Unity's Equals follows the same null rule as ==.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            s_All.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The old active flag: reads and sets this object's own flag.
        /// </summary>
        public bool active
        {
            get { return m_ActiveSelf; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            m_ActiveSelf = value;
        }

        public void SetActiveRecursively(bool value)
        {
            m_ActiveSelf = value;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActiveRecursively(value);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Serializer.FillDefaults(c);
            Attach(c);
            if (c is MonoBehaviour)
            {
                Engine.Awaken(c);
            }
            return c;
        }

        private void Attach(Component c)
        {
            c.gameObject = this;
            m_Components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Searches this object, then its active descendants, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, while Unity also reads a name containing '/' as a path
            // through the hierarchy.
            return s_All.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            m_Destroyed = true;
            foreach (Component c in m_Components)
            {
                c.m_Destroyed = true;
            }
            s_All.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        public bool useGUILayout = true;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            m_Coroutines.Remove(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform m_Parent;
        private readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return m_Parent; }
            // Only the local position is kept, so the world position moves with the new parent;
            // Unity's parent setter keeps the world position and recomputes the local one.
            set
            {
                if (m_Parent != null)
                {
                    m_Parent.m_Children.Remove(this);
                }
                m_Parent = value;
                if (value != null)
                {
                    value.m_Children.Add(this);
                }
            }
        }

        /// <summary>
        /// The world position: the parents' positions added up (no rotation or scale).
        /// </summary>
        public Vector3 position
        {
            // localScale is never applied: a child at local (10, 0) under a parent at (100, 0)
            // with scale 2 is at (110, 0) here but at (120, 0) in Unity.
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        internal Transform[] ToArray()
        {
            return m_Children.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>
    /// A running coroutine: null and plain values resume next frame, WaitForEndOfFrame after the
    /// next frame's GUI pass, WaitForSeconds once that much scaled time has passed, a Coroutine
    /// when it ends.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour m_Owner;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private Engine.Phase m_WaitPhase;
        private float m_ResumeTime;
        private Coroutine m_WaitFor;
        private int m_ReadyFrame;

        internal bool Done { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal bool Ready(Engine.Phase phase)
        {
            if (Done || m_WaitPhase != phase || Time.frameCount < m_ReadyFrame)
            {
                return false;
            }
            if (m_WaitFor != null && !m_WaitFor.Done)
            {
                return false;
            }
            return Time.time >= m_ResumeTime;
        }

        internal void Step()
        {
            while (m_Stack.Count > 0)
            {
                IEnumerator top = m_Stack.Peek();
                if (!top.MoveNext())
                {
                    m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_WaitFor = current as Coroutine;
                m_ResumeTime = 0f;
                m_WaitPhase = Engine.Phase.Update;
                m_ReadyFrame = Time.frameCount + 1;
                if (current is WaitForEndOfFrame)
                {
                    m_WaitPhase = Engine.Phase.EndOfFrame;
                }
                else if (current is WaitForSeconds)
                {
                    m_ResumeTime = Time.time + ((WaitForSeconds)current).m_Seconds;
                }
                return;
            }
            Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }
    }

    /// <summary>
    /// What Unity's serializer does for a new component: every public field of type GUIStyle,
    /// GUISkin or a [Serializable] class that is null gets a new instance, recursively. A new
    /// GUIStyle is named after its field.
    /// </summary>
    internal static class Serializer
    {
        internal static void FillDefaults(object target)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(target) != null || field.IsInitOnly)
                {
                    continue;
                }
                Type t = field.FieldType;
                if (t == typeof(GUIStyle))
                {
                    // A new GUIStyle in Unity has an empty name; here it takes the field's name,
                    // so recorded GUI calls show names such as Play.
                    field.SetValue(target, new GUIStyle { name = field.Name });
                }
                else if (t == typeof(GUISkin))
                {
                    field.SetValue(target, new GUISkin());
                }
                else if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                    && !t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    object value = Activator.CreateInstance(t);
                    FillDefaults(value);
                    field.SetValue(target, value);
                }
            }
        }
    }
}
