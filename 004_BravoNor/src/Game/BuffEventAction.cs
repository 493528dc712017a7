/*
 * Builds a buff animation on the card view found through TargetIds[0]. It passes the attack and
 * health deltas and the base action's LocalCardChecker.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class BuffEventAction : VisualEffectEventAction
    {
        public int AttackDelta;
        public int HealthDelta;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var buffedObject = EntityViewMapper.GetViewObject<CardTarget>(TargetIds[0]);
            return buffedObject.CreateBuffAnimation(AnimationFactory, LocalCardChecker, AttackDelta, HealthDelta);
        }
    }
}
