// Stand-in for the Unity engine: Screen (size set by the host with Player.ScreenSize).
namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Starts at 720 by 1280 pixels rather than at the real display's size that Unity reports.
        /// </summary>
        internal static int w = 720, h = 1280;
        static ScreenOrientation orient = ScreenOrientation.Portrait;
        public static int width => w;
        public static int height => h;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        // Turning the device swaps width and height as needed.
        public static ScreenOrientation orientation
        {
            get => orient;
            set
            {
                orient = value;
                bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
                bool landscape = value == ScreenOrientation.LandscapeLeft || value == ScreenOrientation.LandscapeRight;
                if ((portrait && w > h) || (landscape && h > w)) (w, h) = (h, w);
            }
        }
        internal static void Reset() { w = 720; h = 1280; orient = ScreenOrientation.Portrait; sleepTimeout = SleepTimeout.SystemSetting; }
    }
}
