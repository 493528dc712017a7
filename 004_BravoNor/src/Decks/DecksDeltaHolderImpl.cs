/*
 * Holds the pending deck changes. The collection is loaded lazily from the PlayerDecksDelta
 * persister on first read and then cached. Every set or clear replaces the cache and writes it
 * straight back, and NeedsSync reports whether any change entry is waiting.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
	public class DecksDeltaHolderImpl : DecksDeltaHolder
	{
		private PlayerDeckCollection LocalDeckDeltas;

		public DecksDeltaHolderImpl()
		{
		}

		[Inject]
		public Engine.ChannelLogger ChannelLogger { private get; set; }

		[Inject]
		public PlayerDeckCollectionDeltaPersister DeckDeltaPersister { private get; set; }

		public PlayerDeckCollection GetLocalPlayerDeckDeltas()
		{
			ChannelLogger.LogDebug("PERSISTENCE", "[DecksDeltaHolderImpl] GetLocalPlayerDeckDeltas");
			if( LocalDeckDeltas == null )
			{
                LocalDeckDeltas = DeckDeltaPersister.LoadOrCreate();      
            }
            return LocalDeckDeltas;
		}

		public void SetLocalDeckDeltas(PlayerDeckCollection deckDeltaCollection)
		{
			ChannelLogger.LogDebug("PERSISTENCE", "[DecksDeltaHolderImpl] SetLocalDeckDeltas");
            LocalDeckDeltas = deckDeltaCollection;

            DeckDeltaPersister.Write(LocalDeckDeltas);
		}

		public void ClearLocalDeckDeltas()
		{
			ChannelLogger.LogDebug("PERSISTENCE", "[DecksDeltaHolderImpl] ClearLocalDeckDeltas");
			// Clearing writes an empty collection, so a later load also finds no pending changes.
			SetLocalDeckDeltas(new PlayerDeckCollection());
		}

        public bool NeedsSync()
        {
            // Reading through the getter triggers the lazy load if nothing is cached yet.
            return GetLocalPlayerDeckDeltas().Decks.Count > 0;
        }
	}
}
