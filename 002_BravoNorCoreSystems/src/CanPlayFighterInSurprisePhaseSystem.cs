/*
 * Grants an entity the CanPlayFighterInSurprisePhase marker when the matching effect targets it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class CanPlayFighterInSurprisePhaseSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CanPlayFighterInSurprisePhaseEffect>(ProcessEffect);
        }

        private void ProcessEffect(CanPlayFighterInSurprisePhaseEffect effect)
        {
            var entity = Model.GetEntityById(effect.TargetId);
            
            // A missing entity is ignored, and the HasComponent check means repeated effects add
            // the marker only once.
            if (entity != null && !entity.HasComponent<CanPlayFighterInSurprisePhase>())
            {
                entity.AddComponent<CanPlayFighterInSurprisePhase>();
            }
        }
    }
}
