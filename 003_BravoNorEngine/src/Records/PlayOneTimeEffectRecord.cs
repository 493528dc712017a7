/*
 * Data-bag record of a one-time effect card played from a hand, with the target ids held in a
 * reused list.
 */
using System.Collections.Generic;


namespace BravoNor.Engine.Records
{
    public class PlayOneTimeEffectRecord : DataBagRecord
    {
        private readonly List<int> TargetIdList = new List<int>();

        public PlayOneTimeEffectRecord()
        {
            RecordType = RecordType.PlayOneTimeEffect;
            // Set to -1 here because these getters use GetInt, which would read 0 for an absent
            // key.
            CardId = -1;
            HandId = -1;
            SetValue( RecordKey.ZoneIds, TargetIdList );
        }

        public int CardId
        {
            get { return GetInt( RecordKey.CardId ); }
            set { SetValue( RecordKey.CardId, value ); }
        }

        public int HandId
        {
            get { return GetInt( RecordKey.HandId ); }
            set { SetValue( RecordKey.HandId, value ); }
        }

        public List<int> TargetIds
        {
            // The targets share the ZoneIds key, so debug output labels them ZoneIds.
            get { return GetList<int>( RecordKey.ZoneIds ); }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardId = -1;
            HandId = -1;
            TargetIdList.Clear();
        }
    }
}
