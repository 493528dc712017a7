/*
 * Data-bag record of a card played from a hand into lanes, with the card's position in the lane,
 * whether it is face down, and the lane ids. The lane ids are kept in one list that is reused
 * across pooling.
 */
using System.Collections.Generic;


namespace BravoNor.Engine.Records
{
    public class PlayCardToLanesRecord : DataBagRecord
    {
        private readonly List<int> ZoneIdList = new List<int>();

        public PlayCardToLanesRecord()
        {
            RecordType = RecordType.PlayCardToLanes;
            // The list is stored under the ZoneIds key, which LaneIds reads back.
            SetValue( RecordKey.ZoneIds, ZoneIdList );
        }

        public int CardId
        {
            get { return GetEntityId( RecordKey.CardId ); }
            set { SetValue( RecordKey.CardId, value ); }
        }

        public int HandId
        {
            get { return GetEntityId( RecordKey.HandId ); }
            set { SetValue( RecordKey.HandId, value ); }
        }

        public int OrderInLane
        {
            get { return GetInt( RecordKey.OrderInLane ); }
            set { SetValue( RecordKey.OrderInLane, value ); }
        }

        public bool IsFaceDown
        {
            get { return GetValue( RecordKey.IsFaceDown, false ); }
            set { SetValue( RecordKey.IsFaceDown, value ); }
        }

        public List<int> LaneIds
        {
            get { return GetList<int>( RecordKey.ZoneIds ); }
        }

        /// <summary>
        /// Resets the card id, hand id, position and face-down flag, and empties the list in place.
        /// The bag is not cleared, so the ZoneIds entry keeps pointing at the same list and LaneIds
        /// stays non-null.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardId = -1;
            HandId = -1;
            ZoneIdList.Clear();
            OrderInLane = 0;
            IsFaceDown = false;
        }
    }
}
