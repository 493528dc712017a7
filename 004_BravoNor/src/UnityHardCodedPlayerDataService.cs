/*
 * Gets decks by id only and ignores the player id.
 */
using BravoNor.Core.Utilities;

public class UnityHardCodedPlayerDataService : PlayerDataService
{
	[Inject]
	public BravoNor.Game.ConfigurableDeckDataService ConfigurableDeckDataService { private get; set; }

	public DeckData GetDeckData(string playerId, string deckId)
	{
		return ConfigurableDeckDataService.GetDeck(deckId);
	}
}
