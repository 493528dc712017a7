using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.DeckEditor.Selector;
using BravoNor.Decks;
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor
{
  /// <summary>
  ///   Show the Deck Selector Screen for the active deck's faction if there is an active deck or any deck for the selected faction,
  ///   otherwise show the Select Hero for New Deck screen for the selected faction.
  /// </summary>
  public class ShowDeckSelectorForActiveDeckSignal : Signal
  {
  }

  /// <summary>
  /// An active deck and any existing deck in the faction both lead to the selector; only a faction
  /// with no decks goes to hero selection.
  /// </summary>
  public class ShowDeckSelectorForActiveDeckCommand : HeroesCommand
  {
    [Inject]
    public ShowSelectHeroForNewDeckScreenSignal ShowSelectHeroForNewDeckScreenSignal { private get; set; }

    [Inject]
    public ShowDeckSelectorScreenSignal ShowDeckSelectorScreenSignal { private get; set; }

    [Inject]
    public PlayerDeckProvider PlayerDeckProvider { private get; set; }

    [Inject]
    public GameConfig GameConfig { private get; set; }

    [Inject]
    public HeroDataService HeroDataService { private get; set; }

    public override void Execute()
    {
      var activeDeck = PlayerDeckProvider.FindDeckById(GameConfig.PlayerSelectionData.DeckId);
      if (activeDeck != null)
      {
        ShowDeckSelectorScreenSignal.Dispatch(HeroDataService.GetHero(activeDeck.HeroId).Faction);
      }
      else
      {
        if (PlayerDeckProvider.HasDecksForFaction(GameConfig.PlayerSelectionData.Faction))
        {
          ShowDeckSelectorScreenSignal.Dispatch(GameConfig.PlayerSelectionData.Faction);
          return;
        }
        ShowSelectHeroForNewDeckScreenSignal.Dispatch(GameConfig.PlayerSelectionData.Faction);
      }
    }
  }
}
