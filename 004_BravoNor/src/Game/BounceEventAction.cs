/*
 * Builds a return-to-hand animation for the card in TargetIds[0]. It uses the HandId from the
 * record's data bag and the LaneId set by CreateAction.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class BounceEventAction : VisualEffectEventAction
    {
        public int HandId;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var animation = AnimationFactory.CreateEffectAnimation<ReturnToHandFromPlayAnimation>();
            animation.CardId = TargetIds[0];
            animation.HandId = HandId;
            animation.LaneId = LaneId;

            return animation;
        }
    }
}
