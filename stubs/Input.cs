// Stand-in for the Unity engine (not the engine): the keys and mouse of one frame, fed by the start through PlayerLoop.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, C, D, E, Q, S, V, W, X, Z }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> typed = new HashSet<KeyCode>();
        internal static readonly HashSet<int> released = new HashSet<int>();

        public static Vector3 mousePosition { get; internal set; }
        public static Vector2 mouseScrollDelta { get; internal set; }

        /// <summary>A typed key is pressed and released within its frame.</summary>
        public static bool GetKeyDown(KeyCode key) => typed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => typed.Contains(key);
        public static bool GetMouseButtonUp(int button) => released.Contains(button);

        internal static void EndFrame()
        {
            typed.Clear();
            released.Clear();
            mouseScrollDelta = Vector2.zero;
        }
    }
}
