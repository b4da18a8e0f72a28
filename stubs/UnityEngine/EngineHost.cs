// Stand-in for the Unity engine's player loop, which is not rebuilt here: the host (example/) registers
// the scenes, delivers the input of a frame and runs frames of a simulated length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public float Due;
        }

        internal class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
        }

        internal static readonly List<Transform> Roots = new List<Transform>();
        internal static readonly List<Object> PendingDestroys = new List<Object>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Animator, string>> Animations = new List<KeyValuePair<Animator, string>>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Routine> endOfFrame = new List<Routine>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int frame;
        internal static int ActiveScene = -1;
        internal static int PendingScene = -1;
        internal static float Clock;

        public static bool Building { get; private set; }
        public static bool QuitRequested;
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static bool AnyKey;
        public static int TouchCount;
        public static Vector3 MousePosition;

        public static void RegisterScene(int buildIndex, Action builder)
        {
            scenes[buildIndex] = builder;
        }

        /// <summary>
        /// Destroys every object of the current scene, builds the scene with no messages sent, then
        /// sends Awake and OnEnable to every active component.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (Transform root in Roots.ToArray())
                DestroyNow(root.gameObject);
            routines.Clear();
            endOfFrame.Clear();
            Invokes.Clear();
            PendingDestroys.Clear();
            Animations.Clear();
            Building = true;
            try
            {
                scenes[buildIndex]();
            }
            finally
            {
                Building = false;
            }
            ActiveScene = buildIndex;
            foreach (Transform root in Roots.ToArray())
                Refresh(root.gameObject);
        }

        /// <summary>
        /// Every object of the scene in hierarchy order.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (Transform root in Roots.ToArray())
                Collect(root, all);
            return all;
        }

        private static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t.children.ToArray())
                Collect(child, all);
        }

        public static void RunFrame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds;
            Clock += seconds;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    // A Start declared to return IEnumerator is only invoked here, so none of its
                    // body runs; Unity runs such a Start as a coroutine.
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Alive(b))
                    Send(b, "Update");
            List<Routine> ready = routines.FindAll(r => r.Frame < frame && r.Due <= Clock);
            routines.RemoveAll(ready.Contains);
            ready.ForEach(Step);
            foreach (Invocation i in Invokes.ToArray())
                if (!Alive(i.Owner) || i.Due <= Clock)
                {
                    Invokes.Remove(i);
                    if (Alive(i.Owner))
                        Send(i.Owner, i.Method);
                }
            Object[] doomed = PendingDestroys.ToArray();
            PendingDestroys.Clear();
            foreach (Object o in doomed)
                DestroyNow(o);
            ready = new List<Routine>(endOfFrame);
            endOfFrame.Clear();
            ready.ForEach(Step);
            KeyValuePair<Animator, string>[] played = Animations.ToArray();
            Animations.Clear();
            foreach (KeyValuePair<Animator, string> p in played)
                if (Alive(p.Key) && p.Key.Events.TryGetValue(p.Value, out string[] events))
                    foreach (string e in events)
                        p.Key.gameObject.SendMessage(e);
            if (PendingScene >= 0)
            {
                int scene = PendingScene;
                PendingScene = -1;
                LoadScene(scene);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b)
                        found.Add(b);
            return found;
        }

        private static bool Alive(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { Owner = owner, Body = body });
        }

        private static void Step(Routine r)
        {
            // A routine started on an object that is not active in the hierarchy is dropped
            // silently here, where Unity refuses to start it and logs an error.
            if (r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy)
                return;
            try
            {
                if (!r.Body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            r.Frame = frame;
            // Any other yielded value, a nested IEnumerator included, only waits until a later
            // frame here; Unity runs a yielded IEnumerator to its end before resuming the outer
            // routine.
            r.Due = r.Body.Current is WaitForSeconds wait ? Clock + wait.seconds : 0;
            (r.Body.Current is WaitForEndOfFrame ? endOfFrame : routines).Add(r);
        }

        private static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is Component c)
            {
                c.Deactivate();
                // No OnDestroy message is sent here, only OnDisable; Unity also sends OnDestroy to
                // each destroyed MonoBehaviour that had been awake.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)o;
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            foreach (Component comp in go.components)
            {
                comp.Deactivate();
                comp.destroyed = true;
            }
            go.destroyed = true;
            go.transform.Siblings.Remove(go.transform);
        }

        /// <summary>
        /// Sends Awake/OnEnable or OnDisable to the objects under go whose activity in the hierarchy
        /// changed since they were last told.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (Building || go.destroyed)
                return;
            bool now = go.activeInHierarchy;
            if (now != go.notifiedActive)
            {
                go.notifiedActive = now;
                foreach (Component c in go.components.ToArray())
                {
                    if (now)
                        c.Activate();
                    else
                        c.Deactivate();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        /// <summary>
        /// Copies the hierarchy under original with its components field by field; references into the
        /// copied hierarchy, UnityEvent listeners included, point at the copies.
        /// </summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            bool wasBuilding = Building;
            Building = true;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = f.GetValue(from);
                            if (value is Object o && map.TryGetValue(o, out Object mapped))
                                value = mapped;
                            else if (value is Events.UnityEventBase e)
                                value = e.Clone(map);
                            f.SetValue(pair.Value, value);
                        }
            Building = wasBuilding;
            Refresh(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
                if (!(c is Transform))
                    map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// A method of that name, the most derived first; messages take no parameter, SendMessage
        /// one at most.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, bool oneParameter)
        {
            string key = type.FullName + "." + name + oneParameter;
            if (methods.TryGetValue(key, out MethodInfo cached))
                return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= (oneParameter ? 1 : 0))
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        internal static void Send(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message, false);
            if (m != null)
                Call(c, m, null);
        }

        internal static void Call(Component c, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// Printed to standard error, and the frame goes on, as Unity logs it and goes on.
        /// </summary>
        public static void LogException(Exception e)
        {
            Console.Error.WriteLine(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
        }

        /// <summary>
        /// The screen as text; nothing is printed while a scene is built or an object copied.
        /// </summary>
        internal static void Show(string line)
        {
            if (!Building)
                Console.WriteLine(line);
        }
    }
}
