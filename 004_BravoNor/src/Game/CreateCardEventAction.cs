/*
 * Builds a create-card animation once and caches it. The container's AddCommand calls Preload, and
 * CreateCommonTargetReactionAnimation builds it again only if nothing is cached. The factory sets
 * all fields before returning, so they are in place when Preload reads them.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class CreateCardEventAction : VisualEffectEventAction
    {
        public int CardId;
        public int OrderInLane;
        public bool IsFaceDown;
        private CreateCardAnimation CreateCardAnimation;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            if (CreateCardAnimation == null)
            {
                Preload();
            }

            return CreateCardAnimation;
        }

        public override void Preload()
        {
            CreateCardAnimation = AnimationFactory.CreateEffectAnimation<CreateCardAnimation>();
            CreateCardAnimation.CardId = CardId;
            CreateCardAnimation.OrderInLane = OrderInLane;
            // The lane comes from TargetIds[0], which the factory filled from the record's
            // TargetId.
            CreateCardAnimation.LaneId = TargetIds[0];
            CreateCardAnimation.IsFaceDown = IsFaceDown;
        }
    }
}
