// Stand-in for the Unity engine: Input, Touch, TouchPhase, KeyCode (state set by the host through Player).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        // Host side: fingers held now (finger 0 is also the mouse); the frame's edges are worked out in BeginFrame.
        const int Fingers = 5;
        internal static readonly bool[] hostDown = new bool[Fingers], down = new bool[Fingers], prevDown = new bool[Fingers];
        internal static readonly Vector3[] hostPos = new Vector3[Fingers], pos = new Vector3[Fingers], prevPos = new Vector3[Fingers];
        internal static readonly HashSet<KeyCode> hostKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();
        internal static Vector3 accel = new Vector3(0f, 0f, -1f);
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition => pos[0];
        public static Vector3 acceleration => accel;
        /// <summary>
        /// Only button 0 is tracked here, so buttons 1 and 2 always give false, unlike Unity, which
        /// reports them.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && down[0];
        public static bool GetMouseButtonDown(int button) => button == 0 && down[0] && !prevDown[0];
        public static bool GetMouseButtonUp(int button) => button == 0 && !down[0] && prevDown[0];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !prevKeys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !keys.Contains(key) && prevKeys.Contains(key);
        public static bool GetKey(string name) => GetKey(Code(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Code(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Code(name));
        /// <summary>
        /// Names are parsed as KeyCode enum names with case ignored, and an unknown name quietly
        /// becomes None and reads as false. Unity uses its own key names such as "left shift" and
        /// throws ArgumentException on an unknown one.
        /// </summary>
        static KeyCode Code(string name) => System.Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];

        internal static void BeginFrame()
        {
            Array.Copy(down, prevDown, Fingers); Array.Copy(pos, prevPos, Fingers);
            Array.Copy(hostDown, down, Fingers); Array.Copy(hostPos, pos, Fingers);
            prevKeys.Clear(); prevKeys.UnionWith(keys);
            keys.Clear(); keys.UnionWith(hostKeys);
            var list = new List<Touch>();
            for (int i = 0; i < Fingers; i++)
            {
                if (!down[i] && !prevDown[i]) continue;
                TouchPhase phase = !prevDown[i] ? TouchPhase.Began : !down[i] ? TouchPhase.Ended
                    : pos[i] != prevPos[i] ? TouchPhase.Moved : TouchPhase.Stationary;
                list.Add(new Touch { position = new Vector2(pos[i].x, pos[i].y), phase = phase });
            }
            touchList = list.ToArray();
        }
        internal static void Reset()
        {
            foreach (var a in new[] { hostDown, down, prevDown }) Array.Clear(a);
            foreach (var a in new[] { hostPos, pos, prevPos }) Array.Clear(a);
            hostKeys.Clear(); keys.Clear(); prevKeys.Clear();
            accel = new Vector3(0f, 0f, -1f);
            touchList = new Touch[0];
        }
    }
}
