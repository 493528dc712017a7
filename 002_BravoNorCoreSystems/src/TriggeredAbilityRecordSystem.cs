using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Records where a triggered or redirected ability starts, with its ability group.
    /// </summary>
    public class TriggeredAbilityRecordSystem : EffectSystem
    {
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TriggeredAbilityStartEffect>(ProcessEffect);
            router.RegisterForEffect<RedirectAbilityStartEffect>(ProcessEffect);
        }

        public void ProcessEffect(TriggeredAbilityStartEffect effect)
        {
            Record(History.AddRecord<TriggeredAbilityStartRecord>(), effect, effect.AbilityGroupId);
        }

        public void ProcessEffect(RedirectAbilityStartEffect effect)
        {
            RedirectAbilityStartRecord record = History.AddRecord<RedirectAbilityStartRecord>();
            // The original source is stored beside the shared keys. SourceId holds the effect's
            // current source.
            record.OriginalSourceId = effect.OriginalSourceId;
            Record(record, effect, effect.AbilityGroupId);
        }

        /// <summary>
        /// Both start records use this so they carry the same keys.
        /// </summary>
        private static void Record(DataBagRecord record, Effect effect, int abilityGroupId)
        {
            record.SetValue(RecordKey.SourceId, effect.SourceId);
            record.SetValue(RecordKey.TargetId, effect.TargetId);
            record.SetValue(RecordKey.EffectEntityId, effect.EffectEntityId);
            record.SetValue(RecordKey.AbilityGroupId, abilityGroupId);
        }
    }
}
