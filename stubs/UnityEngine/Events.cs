// Stand-in for the Unity engine, which is not rebuilt here: events, pointer handlers, scene loading and
// assets read from Resources/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>
        /// A copy whose listeners on copied components point at the copies.
        /// </summary>
        internal UnityEventBase Clone(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            // Copies every listener onto the copy, remapped. Unity's Instantiate carries over only
            // persistent (Inspector) listeners, not those added with AddListener.
            foreach (Delegate d in listeners)
                copy.listeners.Add(d.Target is Object t && map.TryGetValue(t, out Object n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d);
            return copy;
        }

        /// <summary>
        /// Calls each listener; one that throws is logged and the others still run, as in Unity.
        /// </summary>
        protected void InvokeEach(Action<Delegate> call)
        {
            foreach (Delegate listener in listeners.ToArray())
            {
                try
                {
                    call(listener);
                }
                catch (Exception e)
                {
                    EngineHost.LogException(e);
                }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            InvokeEach(call => ((UnityAction)call)());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokeEach(call => ((UnityAction<T0>)call)(arg0));
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Empty in this stub, unlike Unity's, which carries position, delta and button and whose
    /// constructor takes an EventSystem.
    /// </summary>
    public class PointerEventData
    {
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.PendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = EngineHost.ActiveScene };
        }
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.json next to the program into a new T: public and [SerializeField]
        /// fields from numbers, strings, bools, arrays and objects; a sprite is its name.
        /// </summary>
        public static T Load<T>(string path) where T : ScriptableObject
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // A missing file throws here, unlike Unity's Resources.Load, which returns null.
            using (JsonDocument json = JsonDocument.Parse(File.ReadAllText(file)))
                return (T)Read(json.RootElement, typeof(T));
        }

        private static object Read(JsonElement e, Type type)
        {
            if (type == typeof(Sprite))
                return new Sprite { name = e.GetString() };
            if (type == typeof(string))
                return e.GetString();
            if (type == typeof(bool))
                return e.GetBoolean();
            if (type.IsPrimitive)
                return Convert.ChangeType(e.GetDouble(), type);
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray())
                    array.SetValue(Read(item, type.GetElementType()), i++);
                return array;
            }
            object o = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : Activator.CreateInstance(type);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    f.SetValue(o, Read(p.Value, f.FieldType));
            }
            return o;
        }
    }
}
