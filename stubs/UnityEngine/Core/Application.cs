// Stand-in for the engine's Application and Screen; Application.quitRequested is the stand-in's own flag for the start program.
namespace UnityEngine
{
    public static class Application
    {
        // Stand-in's own: set by Quit(); the start program ends its loop on it.
        public static bool quitRequested { get; private set; }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static int targetFrameRate { get; set; } = -1;

        // Runs OnApplicationQuit on every active script and saves PlayerPrefs, once.
        public static void Quit()
        {
            if (quitRequested)
                return;
            quitRequested = true;
            EngineLoop.SendApplicationQuit();
            PlayerPrefs.Save();
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        internal static void Reset()
        {
            quitRequested = false;
            targetFrameRate = -1;
        }
    }

    public static class Screen
    {
        // Fixed size; the start program may change it.
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }
}
