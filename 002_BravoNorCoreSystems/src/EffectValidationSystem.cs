using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Effect types that bypass validation, whose sources or effect entities may be absent by
    /// design.
    /// </summary>
    public static class ValidatedEffectBlackList
    {
        private static readonly List<Type> BlackListedEffects = new List<Type>()
        {
            typeof(RedirectAbilityStartEffect),
            typeof(SelectTargetEffect),
            typeof(TriggeredAbilityStartEffect),
            typeof(TriggeredAbilityEndEffect),
            typeof(ChooseTargetPhaseStartEffect),
            typeof(ChooseTargetBlockingEffect),
            typeof(ChooseTargetPhaseEndEffect),
        };

        public static bool RequiresValidation(Effect effect)
        {
            // Matches exact types only. Subclasses of listed types are still validated.
            return !BlackListedEffects.Contains(effect.GetType());
        }
    }

    /// <summary>
    /// Cancels any effect whose effect entity or source entity is invalid. Blacklisted types are
    /// not validated.
    /// </summary>
    public class EffectValidationSystem : EffectSystem
    {
        [Inject]
        public EffectSourceValiator SourceValidator { private get; set; }

        [Inject]
        public EffectEntityValidator EffectEntityValidator { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForAllEffects(ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            if (ValidatedEffectBlackList.RequiresValidation(effect) && ShouldCancel(effect))
            {
                effect.Cancel();
            }
        }

        private bool ShouldCancel(Effect effect)
        {   
            // The effect entity is checked before the source. Either failure cancels the effect.
            if (!IsValidEffectEntity(effect)) {
                return true;    
            }

            if (!IsValidSourceEntity(effect))
            {
                return true;
            }

            return false;
        }

        private bool IsValidSourceEntity(Effect effect)
        {
            return SourceValidator.HasValidSourceEntity(effect);
        }

        private bool IsValidEffectEntity(Effect effect) {
            return EffectEntityValidator.HasValidEffectEntity(effect);
        }
    }
}
