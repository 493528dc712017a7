/*
 * Moves the card view in TargetIds[0] from OldLaneId to TargetLaneId at the given order. The
 * destination also sits in TargetIds[1], but only TargetLaneId is used here.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class MoveCardEventAction : VisualEffectEventAction
    {
        public int TargetLaneId;
        public int OldLaneId;
        public int OrderInNewLane;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var movedObject = EntityViewMapper.GetViewObject<CardTarget>(TargetIds[0]);
            return movedObject.CreateMoveCardAnimation(AnimationFactory, TargetLaneId, OldLaneId, OrderInNewLane);
        }
    }
}
