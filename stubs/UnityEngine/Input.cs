// Stand-in for the Unity engine's input and screen: the host holds and releases keys and sets
// one touch; the screen has a fixed size.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's smoothed default Horizontal axis, this one jumps straight to -1, 0 or 1 from
    /// the "left" and "right" keys.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> released = new HashSet<string>();
        static Touch? touch;

        public static int touchCount => touch.HasValue ? 1 : 0;

        public static bool GetKey(string name) => held.Contains(name);

        // True in the frame after the host released the key.
        public static bool GetKeyUp(string name) => released.Contains(name);

        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal" ? (GetKey("right") ? 1f : 0f) - (GetKey("left") ? 1f : 0f) : 0f;
        }

        /// <summary>
        /// The index is ignored.
        /// </summary>
        public static Touch GetTouch(int index) => touch.Value;

        public static void Hold(string key)
        {
            held.Add(key);
        }

        public static void Release(string key)
        {
            if (held.Remove(key))
            {
                released.Add(key);
            }
        }

        public static void SetTouch(Vector2 position, TouchPhase phase)
        {
            touch = new Touch { position = position, phase = phase };
        }

        public static void EndTouch()
        {
            touch = null;
        }

        internal static void EndFrame()
        {
            released.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            released.Clear();
            touch = null;
        }
    }

    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;
    }
}
