using UnityEngine;

namespace Play {
    /// <summary>
    /// What the "MainMenu" scene holds.
    /// </summary>
    public static class MainMenuScene {
        public static void Build() {
            new GameObject("MainMenu");
        }
    }
}
