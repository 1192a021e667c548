// Stand-in for the Unity engine (not Unity's code): the value types, Mathf, Random and the plain
// components (Animator, Rigidbody, BoxCollider, audio, art assets, Android Java calls).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// identity is all zeros here; Unity's identity has w set to 1.
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
        /// <summary>
        /// Channels print unformatted here; Unity prints each with three decimals.
        /// </summary>
        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only a line naming the clip is printed; Unity plays the clip from a temporary source at
        /// the given position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Print("sound: " + (clip ? clip.name : "none")); }
    }

    /// <summary>Keeps its int parameters; a scene may attach clip-end events to a parameter's value.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly List<(int value, float length, Action action)> clipEnds = new List<(int, float, Action)>();

        /// <summary>When State is set to value, action runs after the clip's length.</summary>
        public void OnClipEnd(int value, float length, Action action) { clipEnds.Add((value, length, action)); }

        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
            foreach (var clip in clipEnds)
            {
                if (clip.value == value) Engine.Schedule(this, clip.length, clip.action);
            }
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
    }

    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// size starts at zero here; a BoxCollider added in Unity starts at one unit on each axis.
        /// </summary>
        public Vector3 size { get; set; }
    }

    /// <summary>There is no Java VM here: a call is printed and gives the type's default.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            Engine.Print("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
