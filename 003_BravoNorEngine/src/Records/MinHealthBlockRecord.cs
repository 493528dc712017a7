/*
 * Effect record that lists the blockers' ids. It keeps one list instance registered in the bag
 * across pool reuse.
 */
using System.Collections.Generic;


namespace BravoNor.Engine.Records
{
    public class MinHealthBlockRecord : EffectRecord
    {
        private readonly List<int> BlockerIdList = new List<int>();

        public MinHealthBlockRecord()
        {
            RecordType = RecordType.MinHealthBlock;
            SetValue( RecordKey.BlockerIds, BlockerIdList );
        }

        public List<int> BlockerIds
        {
            get { return GetList<int>( RecordKey.BlockerIds ); }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            BlockerIdList.Clear();
            // The base call clears the bag, so the list is registered again afterwards; without
            // that, BlockerIds would return null.
            base.HandleReturnToPool( instanceManager );
            SetValue( RecordKey.BlockerIds, BlockerIdList );
        }
    }
}
