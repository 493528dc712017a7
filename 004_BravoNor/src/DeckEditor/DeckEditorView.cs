/*
 * Deck editor card screen holding header panels, audio event names for card moves and flying-card
 * animation settings.
 */
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	public class DeckEditorView : CardScreenView
	{
		public DeckHeaderPanelView DeckHeaderPanelView;
		public DeckHeaderDeckInfoBarView DeckHeaderDeckInfoBarView;

		public string AddFirstAudioEvent;
		public string AddSecondAudioEvent;
		public string AddThirdAudioEvent;
		public string AddFourthAudioEvent;
		public string AddFailedOutOfCardsAudioEvent;
		public string AddFailedTooManyInStackAudioEvent;
		public string AddFailedTooManyInDeckAudioEvent;

		public string RemoveFirstAudioEvent;
		public string RemoveSecondAudioEvent;
		public string RemoveThirdAudioEvent;
		public string RemoveFourthAudioEvent;

		public bool DoCardFlyingAnim;
		public float CardFlyingTime;
		public float CardFlyingFadeOutTime;
		public LeanTweenType CardFlyingTweenType;

		public void SetupForHeroSelectedMode(string heroId, Sprite superpowerCardSprite)
		{
			DeckHeaderPanelView.ConfigureHeroSelectedPanelFor(heroId, superpowerCardSprite);
			DeckHeaderPanelView.SnapToHeroSelectedPanel();
		}

		/// <summary>
		/// Picks a sound by the deck count after the move. When adding to the deck, 1 to 3 pick the
		/// first to third event and anything else picks the fourth. For any other target, 0 picks
		/// RemoveFirst, 1 and 2 pick the second and third, and anything else picks RemoveFourth.
		/// For example, removing the last copy gives a count of 0 and plays RemoveFirstAudioEvent.
		/// </summary>
		public string GetAudioEventForMove(CardLocation targetLocation, int newCountInDeck)
		{
			if (targetLocation == CardLocation.Deck)
			{
				switch (newCountInDeck)
				{
					case 1:
						return AddFirstAudioEvent;
					case 2:
						return AddSecondAudioEvent;
					case 3:
						return AddThirdAudioEvent;
					default:
						return AddFourthAudioEvent;
				}
			}

			switch (newCountInDeck)
			{
				case 0:
					return RemoveFirstAudioEvent;
				case 1:
					return RemoveSecondAudioEvent;
				case 2:
					return RemoveThirdAudioEvent;
				default:
					return RemoveFourthAudioEvent;
			}
		}
	}
}
