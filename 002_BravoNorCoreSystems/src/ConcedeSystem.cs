/*
 * Logs a concession: each ConcedeEffect adds a ConcedeRecord to history naming the effect's target
 * as the conceding player.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class ConcedeSystem : EffectSystem
    {
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ConcedeEffect>(ProcessEffect);
        }

        private void ProcessEffect(ConcedeEffect effect)
        {
            var record = History.AddRecord<ConcedeRecord>();
            // No game state changes here; the record is the only output.
            record.PlayerId = effect.TargetId;
        }
    }
}
