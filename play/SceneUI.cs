using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The uGUI pieces the scenes are made of, as a scene file would hold them: panels, windows,
    /// labels, buttons, fields, toggles, the yes/no dialog and effects' icons.
    /// </summary>
    public static class SceneUI {
        /// <summary>
        /// A panel whose canvas group shows or hides it.
        /// </summary>
        public static GameObject Panel(string name, Transform parent, bool shown) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var group = go.AddComponent<CanvasGroup>();
            group.alpha = shown ? 1f : 0f;
            group.interactable = shown;
            group.blocksRaycasts = shown;
            return go;
        }

        /// <summary>
        /// A panel with the UIElement that shows and hides it.
        /// </summary>
        public static GameObject Window(string name, Transform parent, bool shown) {
            var go = Panel(name, parent, shown);
            go.AddComponent<UIElement>().initialState = shown;
            return go;
        }

        public static Text Label(string name, Transform parent, string text) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var label = go.AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Button ButtonObject(string name, Transform parent, string text) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var button = go.AddComponent<Button>();
            Label(name + "Label", go.transform, text);
            return button;
        }

        public static InputField Field(string name, Transform parent) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var field = go.AddComponent<InputField>();
            field.textComponent = Label(name + "Text", go.transform, string.Empty);
            return field;
        }

        public static Toggle ToggleObject(string name, Transform parent, string text) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<RectTransform>();
            var toggle = go.AddComponent<Toggle>();
            toggle.isOn = false;
            Label(name + "Label", go.transform, text);
            return toggle;
        }

        /// <summary>
        /// The yes/no dialog that GUIMaster.OpenDialog shows, its buttons wired to its answers as the
        /// inspector would.
        /// </summary>
        public static void Dialog(Transform parent) {
            var go = Window("Dialog", parent, false);
            var dialog = go.AddComponent<DialogUI>();
            dialog.bodyLabel = Label("DialogText", go.transform, string.Empty);
            dialog.yesButton = ButtonObject("DialogYes", go.transform, "Yes");
            dialog.yesButton.onClick.AddListener(() => dialog.SelectOption(true));
            dialog.noButton = ButtonObject("DialogNo", go.transform, "No");
            dialog.noButton.onClick.AddListener(() => dialog.SelectOption(false));
        }

        /// <summary>
        /// The title, text and blank placeholder icon (named after the title) that the HUD shows while the
        /// effect on this object is applied.
        /// </summary>
        public static void EffectIcon(GameObject effect, string title, string description) {
            var details = effect.AddComponent<EffectIconDetails>();
            details.title = title;
            details.description = description;
            details.iconTexture = new Texture2D(1, 1) { name = title };
        }
    }
}
