// Stand-in for the engine's Input: reads held buttons, axes, keys and mouse state that the start program sets
// through the stand-in's own setters; Down/Up come from comparing this frame with the previous one. The "Mouse X" and
// "Mouse Y" axes are the mouse's movement since the last frame (pixels times 0.1), unless held at a value.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> buttonsHeld = new HashSet<string>();
        static readonly Dictionary<string, float> axesHeld = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseHeld = new HashSet<int>();
        static string pendingString = "";

        static HashSet<string> buttonsNow = new HashSet<string>(), buttonsPrev = new HashSet<string>();
        static Dictionary<string, float> axesNow = new Dictionary<string, float>();
        static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysPrev = new HashSet<KeyCode>();
        static HashSet<int> mouseNow = new HashSet<int>(), mousePrev = new HashSet<int>();
        static Vector3 mousePos, mousePosPrev;
        static string frameString = "";
        const float MouseAxisPerPixel = 0.1f;

        // Stand-in's own setters.
        public static void SetButton(string name, bool held)
        {
            if (held)
                buttonsHeld.Add(name);
            else
                buttonsHeld.Remove(name);
        }

        public static void SetAxis(string name, float value)
        {
            axesHeld[name] = value;
        }

        // The mouse key codes (Mouse0...) are the mouse buttons too, as in the engine.
        public static void SetKey(KeyCode key, bool held)
        {
            int mouseButton = key - KeyCode.Mouse0;
            if (held)
                keysHeld.Add(key);
            else
                keysHeld.Remove(key);
            if (mouseButton >= 0 && mouseButton <= 6)
            {
                if (held)
                    mouseHeld.Add(mouseButton);
                else
                    mouseHeld.Remove(mouseButton);
            }
        }

        public static void SetMousePosition(Vector3 position)
        {
            mousePos = position;
        }

        // Characters typed before the next frame, read back by inputString during it.
        public static void SetInputString(string typed)
        {
            pendingString += typed;
        }

        // Called by EngineLoop at the start of each frame: this frame's state becomes the previous one.
        public static void BeginFrame()
        {
            buttonsPrev = buttonsNow;
            buttonsNow = new HashSet<string>(buttonsHeld);
            axesNow = new Dictionary<string, float>(axesHeld);
            MouseAxis("Mouse X", mousePos.x - mousePosPrev.x);
            MouseAxis("Mouse Y", mousePos.y - mousePosPrev.y);
            mousePosPrev = mousePos;
            keysPrev = keysNow;
            keysNow = new HashSet<KeyCode>(keysHeld);
            mousePrev = mouseNow;
            mouseNow = new HashSet<int>(mouseHeld);
            frameString = pendingString;
            pendingString = "";
        }

        static void MouseAxis(string name, float pixels)
        {
            float held;
            if (!axesHeld.TryGetValue(name, out held) || held == 0f)
                axesNow[name] = pixels * MouseAxisPerPixel;
        }

        internal static void Reset()
        {
            buttonsHeld.Clear();
            axesHeld.Clear();
            keysHeld.Clear();
            mouseHeld.Clear();
            pendingString = "";
            buttonsNow = new HashSet<string>();
            buttonsPrev = new HashSet<string>();
            axesNow = new Dictionary<string, float>();
            keysNow = new HashSet<KeyCode>();
            keysPrev = new HashSet<KeyCode>();
            mouseNow = new HashSet<int>();
            mousePrev = new HashSet<int>();
            mousePos = Vector3.zero;
            mousePosPrev = Vector3.zero;
            frameString = "";
        }

        // An axis set to a value reads that value; otherwise a held button of that name reads 1.
        public static float GetAxis(string axisName)
        {
            float value;
            if (axesNow.TryGetValue(axisName, out value))
                return value;
            return buttonsNow.Contains(axisName) ? 1f : 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        // A button is held when set held; an axis at a value holds no button.
        public static bool GetButton(string buttonName)
        {
            return buttonsNow.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonsNow.Contains(buttonName) && !buttonsPrev.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return !buttonsNow.Contains(buttonName) && buttonsPrev.Contains(buttonName);
        }

        public static bool GetKey(KeyCode key)
        {
            return keysNow.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return mouseNow.Contains(button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseNow.Contains(button) && !mousePrev.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !mouseNow.Contains(button) && mousePrev.Contains(button);
        }

        public static bool anyKeyDown
        {
            get
            {
                foreach (KeyCode k in keysNow)
                {
                    if (!keysPrev.Contains(k))
                        return true;
                }
                foreach (int b in mouseNow)
                {
                    if (!mousePrev.Contains(b))
                        return true;
                }
                foreach (string s in buttonsNow)
                {
                    if (!buttonsPrev.Contains(s))
                        return true;
                }
                return false;
            }
        }

        public static Vector3 mousePosition
        {
            get { return mousePos; }
        }

        public static string inputString
        {
            get { return frameString; }
        }
    }

    // The engine's key codes (same numbers) for the keys a player may use.
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
        JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
    }
}
