using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Play {
    /// <summary>
    /// What each scene holds: the objects, project components and field values that the game needs,
    /// built as the engine would build them from a scene file.
    /// </summary>
    public static class Scenes {
        public const string First = "Splash";

        public static void RegisterAll() {
            SceneManager.RegisterScene(First, BuildSplash);
            SceneManager.RegisterScene("MainMenu", BuildMainMenu);
            SceneManager.RegisterScene("DevTestScene", BuildGame);
        }

        static void BuildSplash() {
            AddInputManager();
            var logo = new GameObject("Logo");
            logo.AddComponent<PelnomexLogoLogic>().screenDurationSeconds = 5f;
        }

        static void BuildMainMenu() {
            AddInputManager();
            MainMenuScene.Build();
        }

        static void BuildGame() {
            AddInputManager();
            GameScene.Build();
        }

        /// <summary>
        /// The input manager with a mapping from each engine input name to the game input of the same
        /// name, and the two halves of the D-pad axes to their directions.
        /// </summary>
        public static void AddInputManager() {
            var go = new GameObject("SaltInputManager");
            go.SetActive(false);
            var manager = go.AddComponent<SaltInputManager>();
            var names = (InputName[])Enum.GetValues(typeof(InputName));
            var mappings = new System.Collections.Generic.List<UnityInputNameMapping>();
            foreach (var name in names) {
                if (name != InputName.None) {
                    mappings.Add(Map(name.ToString(), name, 0));
                }
            }
            mappings.Add(Map("DPadHorizontal", InputName.DPadRight, 1));
            mappings.Add(Map("DPadHorizontal", InputName.DPadLeft, -1));
            mappings.Add(Map("DPadVertical", InputName.DPadUp, 1));
            mappings.Add(Map("DPadVertical", InputName.DPadDown, -1));
            manager.inputMappings = mappings.ToArray();
            go.SetActive(true);
        }

        static UnityInputNameMapping Map(string unityName, InputName inputName, int direction) {
            return new UnityInputNameMapping { unityInputName = unityName, inputName = inputName, axisDireciton = direction };
        }
    }
}
