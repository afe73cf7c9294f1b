using System;
using UnityEngine;

namespace Play {
    /// <summary>
    /// Starts the game as the engine would: the first scene, then frames driven by typed lines.
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            var session = new Session(Console.Out);
            session.Start();
            Console.WriteLine("Type 'help' for the commands.");
            string line;
            while (!session.quit && (line = Console.ReadLine()) != null) {
                session.Execute(line);
            }
            // Closing the window quits the game as the engine would, writing what PlayerPrefs hold.
            if (!Application.quitRequested) {
                Application.Quit();
            }
            return 0;
        }
    }
}
