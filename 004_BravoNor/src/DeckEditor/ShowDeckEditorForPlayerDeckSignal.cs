/*
 * The signal carries a deck id. The command points the deck editor data provider at that id, finds
 * the deck and throws MissingDeckException if there is none. Otherwise it dispatches
 * ShowDeckEditorSignal with the deck's hero, the controller type and the provider, with the
 * overlay flag set to true.
 */
using System;
using BravoNor.Application;
using BravoNor.Decks;
using BravoNor.Game;
using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.DeckEditor
{
  public class ShowDeckEditorForPlayerDeckSignal : Signal<String>
  {
  }

  public class ShowDeckEditorForPlayerDeckCommand : HeroesCommand
  {
    [Inject]
    public string DeckId { private get; set; }

    [Inject]
    public ShowDeckEditorSignal ShowDeckEditorSignal { private get; set; }

    [Inject]
    public PlayerDeckProvider PlayerDeckProvider { private get; set; }

    [Inject]
    public PlayerDeckDeckEditorDataProvider PlayerDeckDeckEditorDataProvider { private get; set; }

    public override void Execute()
    {
      // Set before the lookup, so the provider keeps this id even when the exception is thrown.
      PlayerDeckDeckEditorDataProvider.DeckId = DeckId;
      var deck = PlayerDeckProvider.FindDeckById(DeckId);
      if (deck == null)
      {
        throw new MissingDeckException(DeckId);
      }

      ShowDeckEditorSignal.Dispatch(new CardScreenConfig
      {
        HeroId = deck.HeroId,
        DeckEditorControllerType = typeof(DeckEditorController),
        DeckEditorDataProvider = PlayerDeckDeckEditorDataProvider
      }, true);
    }
  }
}
