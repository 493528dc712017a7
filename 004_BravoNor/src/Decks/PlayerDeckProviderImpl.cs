/*
 * Manages the player's decks. The live collection comes from DecksHolder, and every add, delete or
 * modification also appends an entry to the DecksDeltaHolder change list, which is written through
 * DeltaPersister right away. These mutations set a dirty flag. PersistChanges refuses to run
 * without that flag; it writes the full collection and the change list, then resets the flag. New
 * decks get a GUID id and the first free default name, made of the hero name plus a number.
 */
using System;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using System.Collections.Generic;
using BravoNor.Game;
using BravoNor.Utilities;
using BravoNor.Core.Services;
using BravoNor.Core.Data;

namespace BravoNor.Decks
{
    public class DeckIdCollisionException : Exception
    {
        public DeckIdCollisionException(string msg) : base(msg)
        {
        }
    }

    public class PlayerDeckProviderImpl : PlayerDeckProvider
    {
        /// <summary>
        /// Set by AddDeck, DeleteDeck, MarkDeckAsModified and ClearAllDecks. PersistChanges
        /// requires it and then clears it.
        /// </summary>
        private bool IsDeckCollectionDirty = false;

        /// <summary>
        /// {0} is the translated hero name and {1} is the deck number, so X and 3 give "X #3". The
        /// field is public and not const, so it can differ per instance.
        /// </summary>
        public string DeckNameFormatString = "{0} #{1}";

        public PlayerDeckProviderImpl()
        {
        }

        [Inject]
        public PlayerDeckCollectionPersister PlayerDeckCollectionPersister { private get; set; }

        [Inject]
        public PlayerDeckCollectionDeltaPersister DeltaPersister { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public DecksHolder DecksHolder { private get; set; }

        [Inject]
        public DecksDeltaHolder DecksDeltaHolder { private get; set; }

        [Inject]
        public Engine.ChannelLogger ChannelLogger { private get; set; }

        public PlayerDeck CreateNewDeck(string heroId)
        {
            Guid uniqueId = Guid.NewGuid();
            PlayerDeck newDeck = new PlayerDeck();
            newDeck.Id = uniqueId.ToString();
            newDeck.HeroId = heroId;
            newDeck.Name = FindUniqueDeckName(heroId);
            newDeck.Theme = string.Empty;

            ChannelLogger.LogDebug("PERSISTENCE", $"[PlayerDeckProviderImpl] CreateNewDeck {{Id = {newDeck.Id}, HeroId = {newDeck.HeroId}, Name = {newDeck.Name} }}");
            
            // AddDeck puts the deck in the collection, logs an added entry and marks the
            // collection dirty. The caller must still call PersistChanges to write the full
            // collection.
            this.AddDeck(newDeck);

            return newDeck;
        }

        public PlayerDeck FindDeckById(string deckId)
        {
			PlayerDeckCollection playerDeckCollection = this.GetPlayerDeckCollection();
			// Returns the first deck with this id, or null when none matches.
			int deckIndex = playerDeckCollection.Decks.FindIndex( arg => arg.Id == deckId);
			if( deckIndex >= 0 )
			{
				return playerDeckCollection.Decks[deckIndex];
			}
			return null;
        }

        public List<string> GetDeckIdsForFaction(FactionType faction)
        {
            List<string> factionSpecificDeckIds = new List<string>();
            
            PlayerDeckCollection collection = this.GetPlayerDeckCollection();
            for( int deckIndex = 0; deckIndex < collection.Decks.Count; ++deckIndex )
            {
                PlayerDeck deck = collection.Decks[ deckIndex ];
                // Decks without a hero id are left out of every faction, including All, and are
                // never passed to HeroDataService.
                if( deck.HeroId == null )
                {
                    continue;
                }

                HeroConfig heroConfig = HeroDataService.GetHero( deck.HeroId );

                // All returns every deck that has a hero id.
                if( faction == FactionType.All || heroConfig.Faction == faction )
                {
                    factionSpecificDeckIds.Add( deck.Id );
                }
            }

            return factionSpecificDeckIds;
        }

        public bool HasDecksForFaction(FactionType factionType)
        {
            // The ids come from the same collection, so the lookup normally succeeds on the first
            // id. The result is true as soon as any listed deck is found.
            List<string> decksOfFaction = GetDeckIdsForFaction(factionType);
            for(int deckIndex = 0; deckIndex < decksOfFaction.Count; ++deckIndex)
            {
                string deckId = decksOfFaction[deckIndex];
                if(FindDeckById(deckId) == null)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        public List<string> GetDeckIdsForHero(string heroId)
		{
			List<string> decksForHero = new List<string>();
            
            PlayerDeckCollection collection = this.GetPlayerDeckCollection();
            for( int deckIndex = 0; deckIndex < collection.Decks.Count; ++deckIndex )
            {
                PlayerDeck deck = collection.Decks[ deckIndex ];
                // This is plain string equality, so a null heroId matches decks whose HeroId is
                // null.
                if(deck.HeroId == heroId)
                {
                    decksForHero.Add( deck.Id );
                }
            }

			return decksForHero;
		}

        public void DeleteDeck(string deckId)
        {
            PlayerDeck deck = this.FindDeckById(deckId);
            // An unknown id is ignored and leaves the dirty flag unchanged.
            if(deck != null)
            {
                PlayerDeckCollection playerDeckCollection = this.GetPlayerDeckCollection();
                playerDeckCollection.Decks.Remove(deck);
                AddDeletedDeckDelta(deck.Id);
                IsDeckCollectionDirty = true;
            }
        }

        public void ClearAllDecks()
        {
            PlayerDeckCollection playerDeckCollection = this.GetPlayerDeckCollection();
            for(int i = 0; i < playerDeckCollection.Decks.Count; i++)
            {
                AddDeletedDeckDelta(playerDeckCollection.Decks[i].Id);
            }

            // Set to true only when there was at least one deck; each such deck got a deleted
            // entry above.
            IsDeckCollectionDirty = playerDeckCollection.Decks.Count > 0;
            playerDeckCollection.Decks.Clear();
        }

        public void PersistChanges()
        {
            // Throws when no change has gone through this provider since the last persist. For
            // example, a second PersistChanges call with no change in between throws.
            if( ! IsDeckCollectionDirty )
            {
                throw new InvalidOperationException("You've attempted to persist deck changes without using the proper PlayerDeckProvider APIs.");
            }

            // Writes the full collection first, then the change list, which the Add*Delta helpers
            // also wrote after each entry.
            PlayerDeckCollection playerDeckCollection = this.DecksHolder.GetLocalPlayerDecks();
            this.PlayerDeckCollectionPersister.Write(playerDeckCollection);
            
            PlayerDeckCollection deltaDeckCollection = this.DecksDeltaHolder.GetLocalPlayerDeckDeltas();
            DeltaPersister.Write(deltaDeckCollection);

            IsDeckCollectionDirty = false;
        }

        private string FindUniqueDeckName(string heroId)
        {
            // Counts up from 1 until a name is unused. With "X #1" and "X #2" taken, the loop
            // returns "X #3".
            int deckNumber = 1;
            while(true)
            {
                string deckName = GetDefaultDeckName(heroId, deckNumber);
                // The name check covers decks of every hero, and gaps are filled. For example,
                // after "X #1" is deleted, the next new deck is named "X #1" again.
                if(FindDeckByName(deckName) == null)
                {
                    return deckName;
                }
                ++deckNumber;
            }
        }

        private PlayerDeckCollection GetPlayerDeckCollection()
        {
            return this.DecksHolder.GetLocalPlayerDecks();
        }

        private PlayerDeck FindDeckByName( string deckName )
        {
            PlayerDeckCollection playerDeckCollection = this.GetPlayerDeckCollection();
			int deckIndex = playerDeckCollection.Decks.FindIndex( arg => arg.Name == deckName );
			if( deckIndex >= 0 )
			{
				return playerDeckCollection.Decks[deckIndex];
            }
			return null;
        }

        public string GetDefaultDeckName( string heroId, int deckNumber )
        {
			// The hero's display name comes from its localization key, so deck names follow the
			// current translation.
			string nameLocKey = Game.HeroTextConstants.GetNameLocKey( heroId ); 
			string translatedDeckName = LocalizationMapper.TranslateString( nameLocKey );
			return string.Format( DeckNameFormatString, translatedDeckName, deckNumber );
        }

        private void AddDeck( PlayerDeck newDeck )
        {
            // Throws before touching anything, so a duplicate id leaves both the collection and
            // the change list unchanged.
            if( FindDeckById( newDeck.Id ) != null )
            {
                throw new DeckIdCollisionException( "Deck ID Collision! Id: [" + newDeck.Id + "]" );
            }
            
            PlayerDeckCollection collection = this.GetPlayerDeckCollection();
            collection.Decks.Add( newDeck );
            AddAddedDeckDelta(newDeck);
            IsDeckCollectionDirty = true;
        }
        
        public void MarkDeckAsModified(string modifiedDeckId)
        {
            PlayerDeck existingDeck = FindDeckById(modifiedDeckId);
            // An unknown id records nothing. Each call for a known id appends another entry, so
            // repeated marks produce repeated entries.
            if(existingDeck != null)
            {
                AddModifiedDeckDelta(existingDeck);
                IsDeckCollectionDirty = true;
            }
        }

        private void AddAddedDeckDelta(PlayerDeck newDeck)
        {
            this.DecksDeltaHolder.GetLocalPlayerDeckDeltas().Decks.Add(newDeck.Clone());
            // The whole change list is written after each append, so entries reach the persister
            // even when PersistChanges is never called.
            DeltaPersister.Write(this.DecksDeltaHolder.GetLocalPlayerDeckDeltas());
        }

        private void AddDeletedDeckDelta(string deletedDeckId)
        {
            // A deletion entry is a PlayerDeck on which this code sets only the Id.
            PlayerDeck deletedDeck = new PlayerDeck();
            deletedDeck.Id = deletedDeckId;
            this.DecksDeltaHolder.GetLocalPlayerDeckDeltas().Decks.Add(deletedDeck);
            DeltaPersister.Write(this.DecksDeltaHolder.GetLocalPlayerDeckDeltas());
        }

        private void AddModifiedDeckDelta(PlayerDeck modifiedDeck)
        {    
            this.DecksDeltaHolder.GetLocalPlayerDeckDeltas().Decks.Add(modifiedDeck.Clone());
            DeltaPersister.Write(this.DecksDeltaHolder.GetLocalPlayerDeckDeltas());
        }
    }
}
