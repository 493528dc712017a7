/*
 * Serializable tuning values for the mulligan card drop: a wait after the done button press, the
 * total drop time and the delay between cards, the durations and tween curves for scaling and
 * moving, and a shake with a given time, angle and count.
 */
namespace BravoNor.Game
{
    [System.Serializable]
    public class MulliganDropAnimationProperties
    {
        public float WaitAfterDoneButtonPress = 1.5f;
        public float TotalCardDropTime = 1f;
        public float DelayBetweenCards = 0.2f;
        public float ScaleTime = 0.5f;
        public LeanTweenType ScaleCurve = LeanTweenType.linear;
        public float MoveTime = 0.5f;
        public LeanTweenType MoveCurve = LeanTweenType.easeInCubic;
        public float ShakeTime = 0.1f;
        public float ShakeAngle = 10f;
        public int ShakeCount = 2;
    }
}
