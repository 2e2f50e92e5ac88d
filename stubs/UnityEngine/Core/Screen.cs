// Stands in for the Unity engine's UnityEngine.Screen, Resolution, FullScreenMode and SleepTimeout: a screen whose size the host and the tests set (default 960x640).
namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    public enum FullScreenMode
    {
        ExclusiveFullScreen = 0,
        FullScreenWindow = 1,
        MaximizedWindow = 2,
        Windowed = 3
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// These can be set here, while in Unity width and height are read-only and change only
        /// through SetResolution.
        /// </summary>
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
        public static int refreshRate { get; set; } = 60;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height, refreshRate = refreshRate }; }
        }

        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 960, height = 640, refreshRate = 60 },
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 }
        };

        /// <summary>
        /// The new values apply at once here; Unity switches resolution only after the current
        /// frame has finished.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
            if (preferredRefreshRate > 0)
            {
                refreshRate = preferredRefreshRate;
            }
        }

        internal static void Reset()
        {
            width = 960;
            height = 640;
            refreshRate = 60;
            fullScreenMode = FullScreenMode.FullScreenWindow;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }
}
