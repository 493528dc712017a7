/*
 * Deletes the player deck whose id is injected as DeckId, then persists the deck provider's
 * changes; the signal above carries that id as a string.
 */
using BravoNor.Application;
using BravoNor.Decks;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor.Selector
{
	public class DeckSelectorDeleteDeckSignal : Signal<string>{}
    
	public class DeckSelectorDeleteDeckCommand : HeroesCommand
	{
		[Inject] public string DeckId {private get; set;}
		[Inject] public PlayerDeckProvider PlayerDeckProvider {private get; set;}

		public override void Execute()
		{
			PlayerDeckProvider.DeleteDeck(DeckId);
			PlayerDeckProvider.PersistChanges();
		}
	}
}
