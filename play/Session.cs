using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Play {
    /// <summary>
    /// The player's hands: each typed line holds or presses an input, clicks or types into a scene
    /// object, lets time pass, or prints what is on the screen.
    /// </summary>
    public class Session {
        const string Help =
@"press NAME [FRAMES]   press an engine input name (Jump, Fire1, Cancel...) or a key (Escape, E...) for some frames
hold NAME [VALUE]     hold an input (an axis at VALUE, 1 by default) until released
release NAME          let go of a held input
mouse X Y             move the mouse to that screen point (the view turns with it)
click OBJECT          click the scene object of that name, if it is on the screen; else the shown
                      control whose label reads OBJECT (a dialog option: click Any advice?)
type OBJECT TEXT      type TEXT into the input field of that name
frames N              run N frames
wait SECONDS          let time pass
screen                print the scene and what is on the screen
quit                  leave";

        readonly TextWriter _out;
        public bool quit;

        public Session(TextWriter output) {
            _out = output;
        }

        /// <summary>
        /// Loads the first scene and runs its first frame.
        /// </summary>
        public void Start() {
            Scenes.RegisterAll();
            SceneManager.LoadScene(Scenes.First);
            EngineLoop.Step();
            PrintScreen();
        }

        public void Execute(string line) {
            var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                return;
            }
            string scene = SceneManager.GetActiveScene().name;
            try {
                Run(words);
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException) {
                _out.WriteLine(Help);
            }
            if (Application.quitRequested) {
                quit = true;
            }
            if (SceneManager.GetActiveScene().name != scene) {
                _out.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
            }
        }

        void Run(string[] words) {
            switch (words[0].ToLowerInvariant()) {
                case "press":
                    int count = words.Length > 2 ? int.Parse(words[2]) : 1;
                    SetInput(words[1], 1);
                    EngineLoop.Run(count);
                    SetInput(words[1], 0);
                    EngineLoop.Step();
                    break;
                case "hold":
                    SetInput(words[1], words.Length > 2 ? Number(words[2]) : 1);
                    EngineLoop.Step();
                    break;
                case "release":
                    SetInput(words[1], 0);
                    EngineLoop.Step();
                    break;
                case "mouse":
                    Input.SetMousePosition(new Vector3(Number(words[1]), Number(words[2]), 0));
                    EngineLoop.Step();
                    break;
                case "click":
                    Click(string.Join(" ", words.Skip(1)));
                    break;
                case "type":
                    Type(words[1], string.Join(" ", words.Skip(2)));
                    break;
                case "frames":
                    EngineLoop.Run(int.Parse(words[1]));
                    break;
                case "wait":
                    EngineLoop.RunSeconds(Number(words[1]));
                    break;
                case "screen":
                    PrintScreen();
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    _out.WriteLine(Help);
                    break;
            }
        }

        static float Number(string word) {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An engine input name (an axis, and its button while it is fully over, as a key holds it), and the
        /// key of that name where there is one. A part-way value is a stick's push, which holds no button.
        /// </summary>
        static void SetInput(string name, float value) {
            KeyCode key;
            if (Enum.TryParse(name, true, out key) && !int.TryParse(name, out _)) {
                Input.SetKey(key, value != 0);
            }
            Input.SetButton(name, Math.Abs(value) >= 1);
            Input.SetAxis(name, value);
        }

        /// <summary>
        /// A uGUI control takes the click in the frame's event system pass, as the input module hands it;
        /// a legacy GUI object sees the mouse pressed and released over the place where it is drawn.
        /// With no object of that name, the shown control whose label reads it is clicked.
        /// </summary>
        void Click(string objectName) {
            var target = GameObject.Find(objectName) ?? Labelled(objectName);
            var legacy = target == null ? null : target.GetComponent<GUIObject>();
            if (legacy != null && legacy.isDrawingInHierarchy) {
                LegacyClick(legacy);
            } else if (legacy != null || !UIInput.Shown(target)) {
                _out.WriteLine("Nothing called " + objectName + " on the screen.");
                EngineLoop.Step();
            } else {
                EngineLoop.Step(() => UIInput.Click(target));
            }
        }

        static GameObject Labelled(string text) {
            var label = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().FirstOrDefault(t =>
                t.text == text && t.GetComponentInParent<UnityEngine.UI.Selectable>() != null && UIInput.Shown(t.gameObject));
            return label == null ? null : label.GetComponentInParent<UnityEngine.UI.Selectable>().gameObject;
        }

        static readonly System.Reflection.FieldInfo LegacyRect = typeof(GUIObject).GetField("_screenRect",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        static void LegacyClick(GUIObject target) {
            var rect = (Rect)LegacyRect.GetValue(target);
            Input.SetMousePosition(new Vector3(rect.x + rect.width / 2, Screen.height - (rect.y + rect.height / 2), 0));
            Input.SetKey(KeyCode.Mouse0, true);
            EngineLoop.Step();
            Input.SetKey(KeyCode.Mouse0, false);
            EngineLoop.Step();
        }

        /// <summary>
        /// A uGUI input field takes the text in the event system pass; a legacy text field is clicked to
        /// focus it and then reads the typed characters.
        /// </summary>
        void Type(string objectName, string text) {
            var target = GameObject.Find(objectName);
            var legacy = target == null ? null : target.GetComponent<GUITextField>();
            if (legacy != null && legacy.isDrawingInHierarchy) {
                LegacyClick(legacy);
                Input.SetInputString(text);
                EngineLoop.Step();
            } else if (target != null && target.GetComponent<UnityEngine.UI.InputField>() != null && UIInput.Shown(target)) {
                EngineLoop.Step(() => UIInput.Type(target, text));
            } else {
                _out.WriteLine("No input field called " + objectName + " on the screen.");
                EngineLoop.Step();
            }
        }

        /// <summary>
        /// The scene, its shown windows, and what is visible: uGUI texts, sliders' values and the icons'
        /// textures (named after their items) under a visible canvas group, and what the legacy GUI drew in
        /// the last frame.
        /// </summary>
        public void PrintScreen() {
            _out.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
            foreach (var window in UnityEngine.Object.FindObjectsOfType<UIElement>().Where(w => w.shownState && Visible(w))) {
                _out.WriteLine("  [" + window.name + "]");
            }
            foreach (var text in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Where(Visible)) {
                if (!string.IsNullOrEmpty(text.text)) {
                    _out.WriteLine("  " + text.name + ": " + text.text);
                }
            }
            foreach (var slider in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Slider>().Where(Visible)) {
                _out.WriteLine("  " + slider.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture));
            }
            foreach (var icon in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.RawImage>().Where(i => i.enabled && i.texture != null && Visible(i))) {
                _out.WriteLine("  " + icon.name + ": " + icon.texture.name);
            }
            if (GUI.drawnFrame == Time.frameCount) {
                foreach (var text in GUI.drawnTexts) {
                    _out.WriteLine("  " + text);
                }
            }
        }

        static bool Visible(Component c) {
            for (var t = c.transform; t != null; t = t.parent) {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.alpha <= 0) {
                    return false;
                }
            }
            return true;
        }
    }
}
