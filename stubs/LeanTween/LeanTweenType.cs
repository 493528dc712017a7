// Stand-in for LeanTween's LeanTweenType: the easing curve of a tween.
public enum LeanTweenType
{
    linear,
    easeOutQuad,
    easeInQuad,
    easeInCubic,
    easeOutCubic,
    easeOutQuart,
    easeOutQuint,
    easeInOutSine
}
