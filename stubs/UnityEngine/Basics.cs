// Stand-in for the Unity engine, which is not rebuilt here: value types, statics, attributes and the
// plain components that the project's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Vector4 zero
        {
            get { return new Vector4(0, 0, 0, 0); }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }
    }

    public static class Mathf
    {
        public static float Log(float f)
        {
            return (float)Math.Log(f);
        }

        public static float Exp(float power)
        {
            return (float)Math.Exp(power);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }
    }

    /// <summary>
    /// There is no art: a sprite is its name.
    /// </summary>
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name };
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            name = "Texture " + width + "x" + height;
        }

        /// <summary>
        /// Does nothing here, so no pixel is kept; in Unity, SetPixel writes the colour into the
        /// texture and Apply then uploads it.
        /// </summary>
        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// The input that the host delivers for the current frame.
    /// </summary>
    public static class Input
    {
        public static bool anyKey
        {
            get { return EngineHost.AnyKey; }
        }

        public static int touchCount
        {
            get { return EngineHost.TouchCount; }
        }

        public static Vector3 mousePosition
        {
            get { return EngineHost.MousePosition; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.KeysDown.Contains(key);
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3
    }

    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class Screen
    {
        public static int width, height;
        public static float dpi;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        /// <summary>
        /// Always true here; in Unity it is false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying
        {
            get { return true; }
        }

        /// <summary>
        /// Only sets a flag for the host; Unity's Quit closes the player and is ignored in the
        /// editor.
        /// </summary>
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Unity writes this to the player's log, not to the screen; no log is kept here.
        /// </summary>
        public static void Log(object message)
        {
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The canvas is screen-space, so screen points are world points.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// A single fixed camera; Unity's Camera.main is the first enabled camera tagged
        /// MainCamera, or null when there is none.
        /// </summary>
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    /// <summary>
    /// Play records the state; at the end of the frame the methods that the state's animation events
    /// call (set by the scene in Events) are sent to the GameObject.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, string[]> Events = new Dictionary<string, string[]>();

        public void Play(string stateName)
        {
            EngineHost.Animations.Add(new KeyValuePair<Animator, string>(this, stateName));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute
    {
    }
}
