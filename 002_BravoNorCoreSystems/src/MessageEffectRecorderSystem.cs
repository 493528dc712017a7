using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Writes the record of every message effect into History. Records of effects carry the
    /// effect's ids and group.
    /// </summary>
    public class MessageEffectRecorderSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            // This sees every effect; those that are not message effects are skipped.
            router.RegisterForAllEffects(ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            MessageEffect message = effect as MessageEffect;
            if (message == null)
            {
                return;
            }

            Record record = message.ToRecord(Instances);
            EffectRecord effectRecord = record as EffectRecord;
            // Only effect records get the effect's ids and group. Other records go into History as
            // ToRecord built them.
            if (effectRecord != null)
            {
                effectRecord.SetDefaultIdsFromEffect(effect);
                effectRecord.EffectGroupId = effect.EffectGroupId;
            }

            History.AddRecord(record);
        }
    }
}
