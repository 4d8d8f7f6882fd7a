// Stand-in for the Unity engine, not Unity's own code: the keys that the host sets for each frame, the frame
// clock, quitting and the coroutine wait.
using System.Collections.Generic;

namespace UnityEngine {
    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Space, E, Escape }

    public static class Input {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        internal static void Set(IEnumerable<KeyCode> heldKeys, IEnumerable<KeyCode> pressedKeys) {
            held = new HashSet<KeyCode>(heldKeys);
            pressed = new HashSet<KeyCode>(pressedKeys);
        }
        /// <summary>
        /// -1, 0 or 1 from the keys held: "Horizontal" left/right, "Vertical" down/up, "Jump" space.
        /// </summary>
        public static float GetAxis(string axisName) {
            switch (axisName) {
                case "Horizontal":
                    return Held(KeyCode.RightArrow) - Held(KeyCode.LeftArrow);
                case "Vertical":
                    return Held(KeyCode.UpArrow) - Held(KeyCode.DownArrow);
                case "Jump":
                    return Held(KeyCode.Space);
            }
            return 0;
        }
        public static bool GetKeyDown(KeyCode key) {
            return pressed.Contains(key);
        }
        public static bool GetButtonDown(string buttonName) {
            return buttonName == "Jump" && pressed.Contains(KeyCode.Space);
        }
        static float Held(KeyCode key) {
            return held.Contains(key) ? 1 : 0;
        }
    }

    public static class Time {
        public static readonly float deltaTime = 1f / 60;
        internal static int frameCount;
        public static float time { get { return frameCount * deltaTime; } }
    }

    public static class Application {
        /// <summary>
        /// Set by Quit, for the host to stop on.
        /// </summary>
        public static bool quitRequested { get; internal set; }
        public static void Quit() {
            quitRequested = true;
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
