

/*
 * Data-bag record of a card drawn from a superpower pool into a hand, with the owning player and a
 * block flag.
 */
namespace BravoNor.Engine.Records
{
    public class DrawCardFromSuperpowerPoolRecord : DataBagRecord
    {
        public DrawCardFromSuperpowerPoolRecord()
        {
            RecordType = RecordType.DrawCardFromSuperpowerPool;
        }

        public int CardId
        {
            get { return GetEntityId( RecordKey.CardId ); }
            set { SetValue( RecordKey.CardId, value ); }
        }

        public int PoolId
        {
            // The pool id is stored under the DeckId key, so debug output labels it DeckId, and it
            // reads -1 when unset.
            get { return GetEntityId( RecordKey.DeckId ); }
            set { SetValue( RecordKey.DeckId, value ); }
        }

        public int HandId
        {
            get { return GetEntityId( RecordKey.HandId ); }
            set { SetValue( RecordKey.HandId, value ); }
        }

        public int PlayerId
        {
            get { return GetEntityId( RecordKey.PlayerId ); }
            set { SetValue( RecordKey.PlayerId, value ); }
        }

        public bool IsBlock
        {
            // Reads false when never set, since that is GetBool's default.
            get { return GetBool( RecordKey.IsBlock ); }
            set { SetValue( RecordKey.IsBlock, value ); }
        }
    }
}
