using BravoNor.Application;
using BravoNor.Decks;
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor
{
  /// <summary>
  ///   Show the Deck Editor for the active deck, or the Select Hero for New Deck screen if there is not an active deck.
  /// </summary>
  public class ShowDeckEditorForActiveDeckSignal : Signal
  {
  }

  /// <summary>
  /// Uses the deck id stored in the player's selection data; an id with no matching deck counts as
  /// no active deck.
  /// </summary>
  public class ShowDeckEditorForActiveDeckCommand : HeroesCommand
  {
    [Inject]
    public ShowDeckEditorForPlayerDeckSignal ShowDeckEditorForPlayerDeckSignal { private get; set; }
    
    [Inject]
    public ShowSelectHeroForNewDeckScreenSignal ShowSelectHeroForNewDeckScreenSignal { private get; set; }

    [Inject]
    public PlayerDeckProvider PlayerDeckProvider { private get; set; }

    [Inject]
    public GameConfig GameConfig { private get; set; }

    public override void Execute()
    {
      var activeDeck = PlayerDeckProvider.FindDeckById(GameConfig.PlayerSelectionData.DeckId);
      // With no active deck the flow falls back to choosing a hero for a new deck in the selected
      // faction.
      if (activeDeck != null)
      {
        ShowDeckEditorForPlayerDeckSignal.Dispatch(activeDeck.Id);
      }
      else 
      {
        ShowSelectHeroForNewDeckScreenSignal.Dispatch(GameConfig.PlayerSelectionData.Faction);
      }
    }
  }
}
