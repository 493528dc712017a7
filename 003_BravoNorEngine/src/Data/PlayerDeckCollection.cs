/*
 * Wraps a list of decks; BatchIdentifier is left out of FullSerializer output, and Clone builds a
 * new list of per-deck clones but leaves BatchIdentifier null on the copy.
 */
using System.Collections.Generic;
using FullSerializer;

namespace BravoNor.Engine.Data
{
	public class PlayerDeckCollection
	{
		public List<PlayerDeck> Decks = new List<PlayerDeck>();

		[fsIgnore]
		public string BatchIdentifier;

		public PlayerDeckCollection Clone()
		{
			List<PlayerDeck> copiedDecks = new List<PlayerDeck>();

			for( int i = 0; i < Decks.Count; i++ )
			{
				copiedDecks.Add( Decks[ i ].Clone() );
			}

			PlayerDeckCollection playerDeckCollection = new PlayerDeckCollection
			{
				Decks = copiedDecks
			};

			return playerDeckCollection;
		}
	}
}
