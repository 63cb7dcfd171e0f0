// Stands in for the Unity engine: Application (scene loads, data path, quit) and NetworkReachability.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>Kinds of network connection.</summary>
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    /// <summary>The running player: scene loads, saved-data folder, quit.</summary>
    public static class Application
    {
        /// <summary>Folder for saved data: $GAME_DATA_PATH when set, else LocalApplicationData/GameData; created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string l_path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(l_path))
                {
                    l_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameData");
                }
                Directory.CreateDirectory(l_path);
                return l_path;
            }
        }

        /// <summary>The application's version.</summary>
        public static string version
        {
            get { return "1.0"; }
        }

        /// <summary>The network: reachable (the servers are local stand-ins) unless a test sets EngineLoop.IsOffline.</summary>
        public static NetworkReachability internetReachability
        {
            get { return EngineLoop.IsOffline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>Wanted frame rate (kept only).</summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Asks the player to quit (the host's loop ends).</summary>
        public static void Quit()
        {
            EngineLoop.QuitRequested = true;
        }

        /// <summary>Opens a web page (no browser here: prints the address).</summary>
        public static void OpenURL(string a_url)
        {
            Console.WriteLine("OpenURL: " + a_url);
        }

        #region Scene loads

        /// <summary>Loads the scene at the end of the frame; every object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static void LoadLevel(string a_name) { EngineLoop.QueueLoad(a_name, false, false); }

        /// <summary>Loads the scene next frame; every object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static AsyncOperation LoadLevelAsync(string a_name) { return EngineLoop.QueueLoad(a_name, false, true); }

        /// <summary>Adds the scene at the end of the frame, keeping every object.</summary>
        public static void LoadLevelAdditive(string a_name) { EngineLoop.QueueLoad(a_name, true, false); }

        /// <summary>Adds the scene next frame, keeping every object.</summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string a_name) { return EngineLoop.QueueLoad(a_name, true, true); }

        #endregion
    }
}
