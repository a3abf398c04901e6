// Stand-in for the Unity engine: Time, Input, KeyCode and Application, set by the host between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode { A, B, C, D, F, O, S, U, W, Space, Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        /// <summary>Host side: whether the left mouse button is held.</summary>
        public static bool mouseButton;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseButton;

        /// <summary>Host side: holds exactly these keys from now on; the newly pressed ones are down
        /// for the next frame.</summary>
        public static void Hold(params KeyCode[] keys)
        {
            foreach (var k in keys) if (!held.Contains(k)) down.Add(k);
            held = new HashSet<KeyCode>(keys);
        }

        internal static void EndFrame() => down.Clear();
    }

    public static class Application
    {
        /// <summary>Host side: set once Quit is called; the host's loop ends.</summary>
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
    }
}
