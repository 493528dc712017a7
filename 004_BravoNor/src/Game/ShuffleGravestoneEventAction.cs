/*
 * Builds a shuffle-gravestone animation for the card view in TargetIds[0]. It passes the new
 * LaneId, which the factory copied from the record's property, along with the old lane and the
 * order in the lane.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class ShuffleGravestoneEventAction : VisualEffectEventAction
    {
        public int OrderInLane;
        public int OldLaneId;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var card = EntityViewMapper.GetViewObject<CardView>(TargetIds[0]);
            var animation = AnimationFactory.CreateEffectAnimation<ShuffleGravestoneAnimation>();
            animation.SetData(card, LaneId, OldLaneId, OrderInLane);
            return animation;
        }
    }
}
