

/*
 * Effect record of a card transformed in place, giving the new card, its lane and its position.
 */
namespace BravoNor.Engine.Records
{
    public class TransformIntoCardFromSubsetRecord : EffectRecord
    {
        public TransformIntoCardFromSubsetRecord( )
        {
            RecordType = RecordType.TransformIntoCard;
        }

        public int LaneId
        {
            get { return GetEntityId( RecordKey.LaneId ); }
            set { SetValue( RecordKey.LaneId, value ); }
        }

        public int CardId
        {
            get { return GetEntityId( RecordKey.CardId ); }
            set { SetValue( RecordKey.CardId, value ); }
        }

        public int OrderInLane
        {
            // The position reads 0 when unset, while the lane and card ids read -1.
            get { return GetInt( RecordKey.OrderInLane ); }
            set { SetValue( RecordKey.OrderInLane, value ); }
        }
    }
}
