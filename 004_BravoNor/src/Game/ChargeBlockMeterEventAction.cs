/*
 * Builds a charge-meter animation for the player view in TargetIds[0]. It then stores the same
 * MeterValue as that view's meter state for the next animation.
 */
using UnityEngine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class ChargeBlockMeterEventAction : VisualEffectEventAction
    {
        public int MeterValue;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var playerView = EntityViewMapper.GetViewObject<PlayerView>(TargetIds[0]);
            var animation = playerView.CreateChargeMeterAnimation(AnimationFactory, MeterValue);
            playerView.ResetBlockMeterStateForNextAnimation(MeterValue);
            return animation;
        }
    }
}
