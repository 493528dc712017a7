/*
 * Records a card returning to a deck by entity ids. Returning an instance to the pool resets both
 * ids to -1. The debug text formats each id through the supplied formatter, or as invariant digits
 * by default.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Records
{
	public class CardReturnedToPlayersDeckRecord : Record, Poolable
	{
		private const string DESCRIPTION = "Card {0} returned to deck {1}";

		public int CardId = -1;
		public int DeckId = -1;

		public void HandleReturnToPool( InstanceManager instanceManager )
		{
			CardId = -1;
			DeckId = -1;
		}

		public string ToDebugString()
		{
			return ToDebugString(DefaultEntityStringFormatter.Instance);
		}

		public string ToDebugString( EntityStringFormatter entityFormatter )
		{
			return string.Format( DESCRIPTION, entityFormatter.Convert( CardId ), entityFormatter.Convert( DeckId ) );
		}
	}
}
