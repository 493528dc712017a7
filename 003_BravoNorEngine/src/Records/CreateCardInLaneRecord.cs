

/*
 * Effect record of a card created in a lane, with the card's position in the lane and whether it
 * is face down.
 */
namespace BravoNor.Engine.Records
{
    public class CreateCardInLaneRecord : EffectRecord
    {
        public CreateCardInLaneRecord()
        {
            RecordType = RecordType.CreateCard;
        }

        public int CardId
        {
            get { return GetEntityId( RecordKey.CardId ); }
            set { SetValue( RecordKey.CardId, value ); }
        }

        public int OrderInLane
        {
            // Read with GetInt, so an unset position reads 0 rather than -1.
            get { return GetInt( RecordKey.OrderInLane ); }
            set { SetValue( RecordKey.OrderInLane, value ); }
        }

        public bool IsFaceDown
        {
            // Reads false when never set, so the card counts as face up unless this is written.
            get { return GetValue( RecordKey.IsFaceDown, false ); }
            set { SetValue( RecordKey.IsFaceDown, value ); }
        }
    }
}
