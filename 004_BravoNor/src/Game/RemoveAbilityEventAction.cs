/*
 * Mirrors the grant action, calling the removal animation on the same ability-grantable target in
 * TargetIds[0] with the ability type read from the record.
 */
using UnityEngine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class RemoveAbilityEventAction : VisualEffectEventAction
    {
        public GrantableAbilityType AbilityType;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var grantedObject = EntityViewMapper.GetViewObject<AbilityGrantableTarget>(TargetIds[0]);
            return grantedObject.CreateAbilityRemovedAnimation(AnimationFactory, AbilityType);
        }
    }
}
