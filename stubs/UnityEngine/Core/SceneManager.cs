// Stand-in for the engine's SceneManager: scenes are builder functions registered by the start program
// (SceneManager.RegisterScene is the stand-in's own); a load happens at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static string activeName = "";

        // Stand-in's own: the function that creates a scene's GameObjects; registering a name again replaces it.
        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
                return;
            }
            pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeName };
        }

        // Called by EngineLoop at the start of a frame: old objects go, the builder runs.
        internal static void LoadPending()
        {
            if (pending == null)
                return;
            string name = pending;
            pending = null;
            EngineLoop.UnloadScene();
            activeName = name;
            EngineLoop.BuildScene(builders[name]);
        }

        internal static void Reset()
        {
            pending = null;
            activeName = "";
        }
    }
}
