using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// A player whose hero says it dies when drawing from an empty deck loses when that happens.
    /// </summary>
    public class DeathByDeckSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public LossProccessor LossProccessor { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DeathByDeckEffect>(ProcessEffect);
        }

        public void ProcessEffect(DeathByDeckEffect effect)
        {
            Entity player = Model.GetEntityById(effect.TargetId);
            if (player != null && player.HasComponent<DiesWhenDrawingOnEmpyDeck>())
            {
                LossProccessor.ProcessPotentialLoss(player);
            }
        }
    }
}
