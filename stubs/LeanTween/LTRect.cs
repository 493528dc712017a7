// Stand-in for LeanTween's LTRect: an immediate-mode GUI rectangle whose position, margin, scale, rotation and alpha
// tweens can animate (nothing draws it headless).
using UnityEngine;

public class LTRect
{
    internal Vector2 position;
    internal Vector2 margin;
    internal Vector2 scale = Vector2.one;
    internal float rotation;
    internal float alpha = 1f;
    internal bool destroyed;
}
