/*
 * Builds a heal animation on the HealthTarget view found through TargetIds[0], using the
 * HealAmount copied from the record.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class HealEventAction : VisualEffectEventAction
    {
        public int HealAmount;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var healedObject = EntityViewMapper.GetViewObject<HealthTarget>(TargetIds[0]);
            return healedObject.CreateHealAnimation(AnimationFactory, HealAmount);
        }
    }
}
