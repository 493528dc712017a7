// Stand-in for UnityEngine.Screen and SleepTimeout: the headless player's screen, a fixed landscape 1920x1080 at 160 dpi.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }

        public static float dpi
        {
            get { return 160f; }
        }

        public static ScreenOrientation orientation
        {
            get { return ScreenOrientation.LandscapeLeft; }
        }

        /// <summary>
        /// Only stored: nothing here dims or sleeps the screen.
        /// </summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
