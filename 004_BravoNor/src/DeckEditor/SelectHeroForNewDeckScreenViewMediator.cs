using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Decks;
using BravoNor.HeroSelect;
using BravoNor.UI;
using strange.extensions.mediation.impl;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Shows the faction's heroes, locked where the player has not unlocked them. Tapping an
	/// unlocked hero closes the screen, creates a new deck for that hero and opens it in the deck
	/// editor; tapping a locked hero shows the locked toast.
	/// </summary>
	public class SelectHeroForNewDeckScreenViewMediator : Mediator
	{
		[Inject] public SelectHeroForNewDeckScreenView View { private get; set; }
		[Inject] public ScreenLoader ScreenLoader { private get; set; }
		[Inject] public UnlockedHeroesSelector UnlockedHeroesSelector { private get; set; }
		[Inject] public PlayerDeckProvider PlayerDeckProvider { private get; set; }
		[Inject] public ShowDeckEditorForPlayerDeckSignal ShowDeckEditorForPlayerDeckSignal { private get; set; }
		[Inject] public LockedItemSignal LockedItemSignal { private get; set; }

		private IList<string> UnlockedHeroes;

		public override void OnRegister()
		{
			View.OnDismissTapped.AddListener(CloseScreen);
			View.DeckHeaderHeroSelectionPanelView.OnHeroIconTapped.AddListener(HandleHeroIconTapped);

			UnlockedHeroes = UnlockedHeroesSelector.GetUnlockedHeroes(View.Faction);
			var panel = View.DeckHeaderHeroSelectionPanelView;
			panel.ConfigureViewForFaction(View.Faction);
			foreach (var heroConfig in panel.HeroConfigs)
			{
				var state = UnlockedHeroes.Contains(heroConfig.HeroId)
					? DeckHeaderHeroSelectionPanelView.HeroIconState.Enabled
					: DeckHeaderHeroSelectionPanelView.HeroIconState.Locked;
				panel.SetIconState(heroConfig.HeroId, state, true);
			}
		}

		public override void OnRemove()
		{
			View.OnDismissTapped.RemoveListener(CloseScreen);
			View.DeckHeaderHeroSelectionPanelView.OnHeroIconTapped.RemoveListener(HandleHeroIconTapped);
		}

		private void HandleHeroIconTapped(string heroId)
		{
			if (!UnlockedHeroes.Contains(heroId))
			{
				LockedItemSignal.Dispatch(View.transform);
				return;
			}

			// The panel ignores further taps, so one selection makes one deck.
			View.DeckHeaderHeroSelectionPanelView.DisableUserInteraction();
			var deck = PlayerDeckProvider.CreateNewDeck(heroId);
			PlayerDeckProvider.PersistChanges();
			CloseScreen();
			ShowDeckEditorForPlayerDeckSignal.Dispatch(deck.Id);
		}

		private void CloseScreen()
		{
			ScreenLoader.PopScreenByName(ScreenName.SELECT_HERO_FOR_NEW_DECK);
		}
	}
}
