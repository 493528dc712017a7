

/*
 * Effect record of a card drawn from a deck into a hand.
 */
namespace BravoNor.Engine.Records
{
    public class DrawCardRecord : EffectRecord
    {
        public DrawCardRecord()
        {
            RecordType = RecordType.DrawCard;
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

        public int DeckId
        {
            get { return GetEntityId( RecordKey.DeckId ); }
            set { SetValue( RecordKey.DeckId, value ); }
        }

        /// <summary>
        /// Copies the drawn card, hand and deck ids first, then the shared target, source and
        /// effect ids. The two sets use different keys, so neither overwrites the other, whatever
        /// the order.
        /// </summary>
        public void SetDataFromEffect(Effects.DrawCardEffect effect)
        {
            CardId = effect.DrawnCardId;
            HandId = effect.HandId;
            DeckId = effect.DeckId;

            SetDefaultIdsFromEffect( effect );
        }
    }
}
