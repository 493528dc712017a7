/*
 * Marks the effect entity behind a processed effect as Triggered. It is registered for all
 * effects, but skips triggered-ability start and end effects and effects with no effect entity.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class EffectEntityTriggeredSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForAllEffects(ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            if (ShouldProcessEffect(effect))
            {
                var entity = Model.GetEntityById(effect.EffectEntityId);
                // GetOrAddComponent keeps repeated effects from the same entity from adding a
                // second marker.
                entity.GetOrAddComponent<Triggered>();
            }
        }

        private bool ShouldProcessEffect(Effect effect)
        {
            if (effect is TriggeredAbilityStartEffect) {
                return false;
            }
            if (effect is TriggeredAbilityEndEffect) {
                return false;
            }
            // An EffectEntityId of -1 means there is no effect entity to mark.
            if (-1 == effect.EffectEntityId) {
                return false;
            }   
          
            return true;
        }
    }
}
