/*
 * Unity view for the AI thinking indicator: visibility is forwarded to the attached ThoughtBubble,
 * and Overlaps reports false for every point.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class AiProgressIndicatorView : strange.extensions.mediation.impl.View, ViewObject
    {
        public ThoughtBubbleView ThoughtBubble;

        public void SetVisibility(bool visible)
        {
            ThoughtBubble.SetIsVisible(visible);
        }

        public void SetFillPercentage(float percentage)
        {
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            return false;
        }
    }
}
