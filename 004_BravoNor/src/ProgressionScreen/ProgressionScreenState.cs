/*
 * Plain data holder for a screen transition: current and next screens, their attach point and
 * divider, timing, easing, screen width and a transitioning flag.
 */
using GameObject = UnityEngine.GameObject;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionScreenState
    {
        public GameObject CurrentScreen;
        public GameObject NextScreen;
        public GameObject ScreenAttachPoint;
        public GameObject TransitionDivider;
        public float TransitionTime;
        public LeanTweenType TransitionEase;
        public float ScreenWidth;
        public bool IsTransitioning;
    }
}
