/*
 * Builds a sun-cost change animation directly from the card id in TargetIds[0], without looking up
 * a view object, and passes the cost delta to it.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class ModifySunCostEventAction : VisualEffectEventAction
    {
        public int SunCostDelta;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var animation = AnimationFactory.CreateEffectAnimation<ModifySunCostAnimation>();
            animation.CardId = TargetIds[0];
            animation.SunCostDelta = SunCostDelta;

            return animation;
        }
    }
}
