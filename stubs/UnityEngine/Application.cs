// Stand-in for the Unity engine: Application (paths, reachability, OpenURL/Quit recorded for the host, LoadLevel, screenshots).
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public static string persistentDataPath { get; private set; } = ".";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(int index) => World.pendingScene = index;
        /// <summary>
        /// Only records the URL for the host; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Player.OpenedUrls.Add(url);
        /// <summary>
        /// Only flags the quit for the host after saving PlayerPrefs; Unity closes the player.
        /// </summary>
        public static void Quit() { Player.Quit = true; PlayerPrefs.Save(); }
        // There is no renderer: a blank picture of the screen's size.
        public static void CaptureScreenshot(string filename) => CaptureScreenshot(filename, 1);
        public static void CaptureScreenshot(string filename, int superSize)
        {
            string path = persistentDataPath + "/" + filename.TrimStart('/');
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            int k = superSize > 1 ? superSize : 1;
            File.WriteAllBytes(path, new Texture2D(Screen.width * k, Screen.height * k).EncodeToPNG());
        }

        internal static void Reset(string dataFolder)
        {
            Directory.CreateDirectory(dataFolder);
            persistentDataPath = dataFolder;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            loadedLevel = 0; loadedLevelName = "";
        }
    }
}
