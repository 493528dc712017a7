/*
 * A view object that reacts to a card hovering at a point and builds gesture data for a position.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface TargetableViewObject : ViewObject
    {
        bool HandleCardHover(Vector2 cardPosition);
        void SetTargetState(TargetState state);
        EntityGestureData CreateGestureData(Vector2 position);
    }
}
