// Stand-in for the engine's immediate-mode GUI (GUI, GUIStyle, GUITexture): nothing is drawn and GUI.Button sees no click.
using System;

namespace UnityEngine
{
    public class GUI
    {
        protected GUI()
        {
        }

        public static Color color = Color.white;
        public static int depth;

        // Stand-in's own: the texts that GUI.Label drew in the OnGUI pass of frame drawnFrame, for the start program's screen.
        public static readonly System.Collections.Generic.List<string> drawnTexts = new System.Collections.Generic.List<string>();
        public static int drawnFrame = -1;

        public static void Label(Rect position, string text)
        {
            if (drawnFrame != Time.frameCount)
            {
                drawnTexts.Clear();
                drawnFrame = Time.frameCount;
            }
            drawnTexts.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }

    [Serializable]
    public sealed class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    [Serializable]
    public sealed class GUIStyle
    {
        public Font font;
        public int fontSize;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public GUIStyleState normal = new GUIStyleState();
    }

    // Nothing is drawn; only the enabled flag and the transform matter.
    public sealed class GUITexture : Behaviour
    {
        public Texture texture;
    }
}
