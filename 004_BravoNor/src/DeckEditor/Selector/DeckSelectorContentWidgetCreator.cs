/*
 * Turns each deck widget kind into a DeckSelectorType flag combination and asks the selection item
 * controller to create and set it up. The New variants combine New with Normal or Invalid and also
 * move the widget to its unlocked state. AddSelectedDeck builds a normal widget and then marks it
 * selected on the controller.
 */
namespace BravoNor.DeckEditor.Selector
{
	public class DeckSelectorContentWidgetCreator
	{
		public readonly DeckSelectorSelectionItemController ItemController;

		public DeckSelectorContentWidgetCreator(DeckSelectorSelectionItemController itemController)
		{
			ItemController = itemController;
		}

		public DeckSelectionItem AddInvalidDeck()
		{
			var deckWidgetItem = ItemController.CreateSetupNewDeck(DeckSelectorType.Invalid);
			return deckWidgetItem;
		}

		public DeckSelectionItem AddLockedDeck()
		{
			var deckWidgetItem = ItemController.CreateSetupNewDeck(DeckSelectorType.Locked);
			return deckWidgetItem;
		}

		public DeckSelectionItem AddNewInvalidDeck()
		{
			var deckWidgetItem = ItemController.CreateSetupNewDeck(DeckSelectorType.New | DeckSelectorType.Invalid);
			deckWidgetItem.DeckWidgetView.TransitionToUnlockedState();

			return deckWidgetItem;
		}

		public DeckSelectionItem AddNewNormalDeck()
		{
			var deckWidgetItem = ItemController.CreateSetupNewDeck(DeckSelectorType.New | DeckSelectorType.Normal);
			deckWidgetItem.DeckWidgetView.TransitionToUnlockedState();

			return deckWidgetItem;
		}

		public DeckSelectionItem AddNormalDeck()
		{
			var deckWidgetItem = ItemController.CreateSetupNewDeck(DeckSelectorType.Normal);
			return deckWidgetItem;
		}

		/// <summary>
		/// Selection happens after creation, so the item already exists in the controller when it
		/// is marked.
		/// </summary>
		public DeckSelectionItem AddSelectedDeck()
		{
			var deckWidgetItem = AddNormalDeck();
			ItemController.DeckIsSelected(deckWidgetItem);
			return deckWidgetItem;
		}
	}
}
