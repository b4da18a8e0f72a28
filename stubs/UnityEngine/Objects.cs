// Stand-in for the Unity engine, which is not rebuilt here: objects, components and the scene
// hierarchy, with only the members that src/, the add-on stand-ins and example/ use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && this == null;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // Only a GameObject original is handled here and worldPositionStays is ignored; Unity
            // also accepts a component, copying its object and returning the copy's matching
            // component, and honours worldPositionStays.
            return (T)(Object)EngineHost.Clone(original as GameObject, parent);
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            EngineHost.PendingDestroys.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool notifiedActive;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity a new GameObject gets a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            this.components.Add(transform);
            EngineHost.Roots.Add(transform);
            notifiedActive = !EngineHost.Building;
            foreach (Type t in components)
                AddComponent(t);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            EngineHost.Show(name + (value ? " shown" : " hidden"));
            EngineHost.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (notifiedActive)
                c.Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t)
                    found.Add(t);
            return found.ToArray();
        }

        /// <summary>
        /// Depth first, on active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default(T);
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null here, including a tag that is not defined,
            // where Unity throws.
            foreach (GameObject go in EngineHost.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                System.Reflection.MethodInfo m = c is MonoBehaviour ? EngineHost.FindMethod(c.GetType(), methodName, true) : null;
                if (m == null)
                    continue;
                received = true;
                EngineHost.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, enableSent;
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// Awake the first time, then OnEnable, as the object becomes active in the hierarchy.
        /// </summary>
        internal void Activate()
        {
            if (!(this is MonoBehaviour behaviour))
                return;
            if (!awoken)
            {
                awoken = true;
                EngineHost.Send(this, "Awake");
            }
            if (behaviour.enabled && !enableSent && gameObject.notifiedActive && !destroyed)
            {
                enableSent = true;
                EngineHost.Send(this, "OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (!enableSent)
                return;
            enableSent = false;
            EngineHost.Send(this, "OnDisable");
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (value && gameObject.notifiedActive)
                    Activate();
                else if (!value)
                    Deactivate();
            }
        }

        /// <summary>
        /// Prints "Name: what" while the component is shown.
        /// </summary>
        internal void Show(string what)
        {
            if (enabled && gameObject.activeInHierarchy)
                EngineHost.Show(gameObject.name + ": " + what);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing in this stub; Unity returns a Coroutine that can be passed to
        /// StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.Invokes.Add(new EngineHost.Invocation { Owner = this, Method = methodName, Due = EngineHost.Clock + time });
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            // World position is the sum of local positions up the chain, ignoring parent rotation
            // and scale, which Unity applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        internal List<Transform> Siblings
        {
            get { return parentTransform == null ? EngineHost.Roots : parentTransform.children; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return Siblings.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            Siblings.Remove(this);
            Siblings.Insert(Math.Min(Math.Max(index, 0), Siblings.Count), this);
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            Siblings.Remove(this);
            parentTransform = p;
            Siblings.Add(this);
            if (worldPositionStays)
                position = world;
            EngineHost.Refresh(gameObject);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 e = localEulerAngles + new Vector3(xAngle, yAngle, zAngle);
            // Angles are added to the Euler angles and wrapped into 0 to 360 here; Unity composes
            // the turn as a quaternion, which gives other angles once turns on several axes mix.
            localEulerAngles = new Vector3(((e.x % 360) + 360) % 360, ((e.y % 360) + 360) % 360, ((e.z % 360) + 360) % 360);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Rotate(axis.x * angle, axis.y * angle, axis.z * angle);
        }
    }

    /// <summary>
    /// Every GameObject's transform; its rect comes from sizeDelta, centred on the pivot.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            return so;
        }
    }
}
