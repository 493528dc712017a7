// Stand-in for UnityEngine.Input: the headless player has no keyboard, mouse or touch screen, so no key is down and
// no touch is on the screen.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly Touch[] noTouches = new Touch[0];

        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return noTouches.Length; } }
        public static Touch[] touches { get { return (Touch[])noTouches.Clone(); } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
    }
}
