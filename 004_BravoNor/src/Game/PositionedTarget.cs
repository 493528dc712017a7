using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// Something on the screen that can have effects or attacks directed at it.
    /// </summary>
    public interface PositionedTarget : ViewObject
    {
        /// <summary>
        /// What location should be used when doing projectile visuals or effect visuals targeting the ViewObject.
        /// </summary>
        Vector3 GetTargetPosition(CardView attacker, LaneViewController location, DamageVisualUtility utils);
    }
}
