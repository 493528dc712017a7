

/*
 * Base for data-bag records produced by an effect. It adds target, source, effect-entity and group
 * ids, all of which read -1 when unset.
 */
namespace BravoNor.Engine.Records
{
    public class EffectRecord : DataBagRecord
    {
        public int TargetId
        {
            get { return GetEntityId( RecordKey.TargetId ); }
            set { SetValue( RecordKey.TargetId, value ); }
        }

        public int SourceId
        {
            get { return GetEntityId( RecordKey.SourceId ); }
            set { SetValue( RecordKey.SourceId, value ); }
        }

        public int EffectEntityId
        {
            get { return GetEntityId( RecordKey.EffectEntityId ); }
            set { SetValue( RecordKey.EffectEntityId, value ); }
        }

        public int EffectGroupId
        {
            // Reads -1 when unset, the same as the entity-id getters.
            get { return GetValue( RecordKey.EffectGroupId, -1 ); }
            set { SetValue( RecordKey.EffectGroupId, value ); }
        }

        /// <summary>
        /// Copies three ids from the effect and leaves the group id as it was.
        /// </summary>
        public void SetDefaultIdsFromEffect(Effect effect)
        {
            TargetId = effect.TargetId;
            SourceId = effect.SourceId;
            EffectEntityId = effect.EffectEntityId;
        }
    }
}
