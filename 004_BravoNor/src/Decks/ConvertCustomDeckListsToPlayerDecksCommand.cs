/*
 * Moves every custom deck list into the player deck store. Each hero's lists are converted one by
 * one into fresh player decks, then the player decks are persisted, and only after that is the
 * custom deck store emptied and written. ConvertDeck takes cards, theme and name from
 * DeckListConverter. It keeps the new deck's generated Id, and keeps its default name unless
 * IsOldCustomDeckDefaultName finds the old name to be a pattern or former default.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public class ConvertCustomDeckListsToPlayerDecksCommand : TimedCommand
    {
        public ConvertCustomDeckListsToPlayerDecksCommand()
        {
        }

        [Inject]
        public CustomDeckListProvider CustomDeckListProvider { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public DeckListConverter DeckListConverter { private get; set; }

        [Inject]
        public Utilities.LocalizationMapper LocalizationMapper { private get; set; }

        private const string DECK_NAME_POSTFIX = "'s Picks";

        protected override void OnExecute()
        {
            CustomDeckListCollection customDecks = this.CustomDeckListProvider.GetAllDeckLists();
            foreach( KeyValuePair<string, List<CustomDeckList>> customDeck in customDecks.CustomDecks )
            {
                string heroId = customDeck.Key;
                List<CustomDeckList> customDeckLists = customDeck.Value;
                
                if (customDeckLists != null)
                {
                    foreach (CustomDeckList customDeckList in customDeckLists)
                    {
                        this.ConvertDeck(heroId, customDeckList);
                    }
                }
            }

            // This counts hero entries, not decks, so a hero key mapped to null still counts. With
            // no entries at all, nothing is persisted and the custom deck store is left as it is.
            if (customDecks.CustomDecks.Count > 0)
            {
                this.PlayerDeckProvider.PersistChanges();
                this.CustomDeckListProvider.ClearAllDecksAndPersist();
            }
        }

        private void ConvertDeck(string heroId, CustomDeckList customDeckList)
        {
            PlayerDeck deck = this.DeckListConverter.ConvertToPlayerDeck(customDeckList, heroId);

            // The converted deck serves only as a data source. The stored deck gets a new Id from
            // CreateNewDeck and, unless overwritten just below, its unique default name.
            PlayerDeck newDeck = this.PlayerDeckProvider.CreateNewDeck(heroId);

            if(!IsOldCustomDeckDefaultName(heroId, deck.Name))
            {
                newDeck.Name = deck.Name;
            }

            newDeck.Theme = deck.Theme;
            newDeck.Cards.AddRange(deck.Cards);

            // Records a modified change entry so that the name, theme and cards set after creation
            // are captured.
            this.PlayerDeckProvider.MarkDeckAsModified(newDeck.Id);
        }

        /// <summary>
        /// The default deck name formerly used for custom decks.
        /// </summary>
        private string GetOldAndCrustyDefaultDeckName(string heroId)
        {
            // For a hero whose name translates to X, this gives "X's Picks".
            return LocalizationMapper.TranslateString(Game.HeroTextConstants.GetNameLocKey(heroId)) + DECK_NAME_POSTFIX;
        }

        /// <summary>
        /// Checks to see if the deck name is of a default, mirror, or shared deck previously stored in custom decks.
        /// </summary>
		public bool IsOldCustomDeckDefaultName(string heroId, string deckName)
		{
			//mirrored deck name
			if (System.Text.RegularExpressions.Regex.IsMatch(deckName, @"^Team_\d+$"))
			{
				// "Team_7" or "Team_123" lands here. "Team_" or "Team_7a" does not, since the
				// whole name must be Team_ followed by digits.
				return true;
			}

			//shared team name - Really just catching empties now.
			if (System.Text.RegularExpressions.Regex.IsMatch(deckName, @"^\s*$"))
			{
				return true;
			}

            //to catch the old default deck names
            if (deckName == GetOldAndCrustyDefaultDeckName(heroId)) 
            {
                return true;
            }

			return false;
		}
    }
}
