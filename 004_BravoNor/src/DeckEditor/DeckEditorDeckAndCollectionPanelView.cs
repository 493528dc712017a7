using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Builds the deck editor's two panels once: the deck's cards in one, and in the other the
	/// cards the player owns above the cards still to find.
	/// </summary>
	public class DeckEditorDeckAndCollectionPanelView : CardScreenPanelManager
	{
		public RectTransform DeckHolder;
		public RectTransform CollectionHolder;
		public string CardsYouOwnLocalizationKey;
		public string CardsToFindLocalizationKey;
		public int BetweenCollectionsPadding;

		public override void SetupView(CollectionCardFrameViewPool cardViewPool)
		{
			CardCollectionPanelView deckPanel = AddCardCollectionPanel(DeckHolder);
			AddCardGroupToPanel(deckPanel, cardViewPool, CardLocation.Deck);

			CardCollectionPanelView collectionPanel = AddCardCollectionPanel(CollectionHolder);
			AddHeaderToPanel(collectionPanel, CardsYouOwnLocalizationKey, CardLocation.Owned);
			AddCardGroupToPanel(collectionPanel, cardViewPool, CardLocation.Owned);
			collectionPanel.AddEmptySpace(BetweenCollectionsPadding);

			AddHeaderToPanel(collectionPanel, CardsToFindLocalizationKey, CardLocation.Unowned);
			AddCardGroupToPanel(collectionPanel, cardViewPool, CardLocation.Unowned);
		}
	}
}
