/*
 * Shows a granted ability on the target in TargetIds[0]. It looks the target up as an
 * ability-grantable view and passes it the ability type the factory read from the record.
 */
using UnityEngine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class GrantAbilityEventAction : VisualEffectEventAction
    {
        public GrantableAbilityType AbilityType;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var grantedObject = EntityViewMapper.GetViewObject<AbilityGrantableTarget>(TargetIds[0]);
            return grantedObject.CreateAbilityGrantedAnimation(AnimationFactory, AbilityType);
        }
    }
}
