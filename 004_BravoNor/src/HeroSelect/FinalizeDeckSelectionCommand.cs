/*
 * Resolves the deck chosen in the player selection into DeckData. It tries the preloaded decks
 * first and falls back to the player's custom decks when MissingDeckException is thrown. The
 * resulting data is registered under the deck id in ConfigurableDeckDataService. It is then handed
 * to whichever processor DeckProcessorDecider returns.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Decks;
using BravoNor.Game;

namespace BravoNor.HeroSelect {

	public class FinalizeDeckSelectionCommand : HeroesCommand {

		[Inject]
		public DeckProcessorDecider DeckProcessor { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public ConfigurableDeckDataService ConfigurableDeckDataService { private get; set; }

		[Inject]
		public DeckDataService DeckDataService { private get; set; }

		[Inject]
		public PlayerDeckProvider PlayerDeckProvider { private get; set; }

		[Inject]
		public DeckListConverter DeckListConverter { private get; set; }

		public override void Execute() {
			string deckId = GameConfig.PlayerSelectionData.DeckId;

			DeckData deckData;
			try {
				// Old format - load default decks
				deckData = DeckDataService.GetDeck(deckId);
			} catch (MissingDeckException) {
				// Not a preloaded deck, is it a custom deck?
				deckData = GetDataFromCustomDeck(deckId);
			}

			ConfigurableDeckDataService.SetDeck(deckId, deckData);

			ProcessDeck(deckData);
		}

		/// <summary>
		/// Looks up the player's deck by id and converts it through DeckListConverter.
		/// </summary>
		private DeckData GetDataFromCustomDeck(string deckId) {
			var fullDeckData = PlayerDeckProvider.FindDeckById(deckId);
			return DeckListConverter.ConvertToDeckData(fullDeckData);
		}

		private void ProcessDeck(DeckData deckData) {
			// Decide() is called on every processing, so the processor is chosen at that moment
			// rather than cached.
			DeckProcessor.Decide().ProcessDeck(deckData);
		}
	}
}
