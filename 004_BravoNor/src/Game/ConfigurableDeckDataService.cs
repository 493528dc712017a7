/*
 * In-memory deck store: SetDeck adds a deck under its id or replaces the one already there.
 * GetDeck returns the deck, or throws MissingDeckException when the id is absent or the stored
 * deck is null.
 */
using System.Collections.Generic;

using BravoNor.Core.Services;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
  public class ConfigurableDeckDataService : DeckDataService
  {
    private readonly Dictionary<string, DeckData> Decks = new Dictionary<string, DeckData>();

	public void SetDeck(string deckId, DeckData deck)
    {
      Decks[deckId] = deck;
    }

    public DeckData GetDeck(string deckId)
    {
      DeckData returnValue;
      Decks.TryGetValue(deckId, out returnValue);

      if (returnValue == null) throw new MissingDeckException(deckId);

      return returnValue;
    }
  }
}
