/*
 * Builds a transform animation once and caches it, in the same way as the create-card action:
 * Preload runs when the action is added, and the reaction builds it again only if nothing is
 * cached. TransformedCardId is the existing target in TargetIds[0], and CardId is the id copied
 * from the record.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class TransformCardEventAction : VisualEffectEventAction
    {
        public int CardId;
        public int OrderInLane;
        private TransformCardAnimation TransformCardAnimation;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            if (TransformCardAnimation == null)
            {
                Preload();
            }

            return TransformCardAnimation;
        }

        public override void Preload()
        {
            TransformCardAnimation = AnimationFactory.CreateEffectAnimation<TransformCardAnimation>();
            TransformCardAnimation.TransformedCardId = TargetIds[0];
            TransformCardAnimation.CardId = CardId;
            TransformCardAnimation.OrderInLane = OrderInLane;
            TransformCardAnimation.LaneId = LaneId;
        }
    }
}
