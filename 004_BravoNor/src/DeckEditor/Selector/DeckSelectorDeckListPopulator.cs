/*
 * Builds the deck selector's widgets for one faction. For each hero id of that faction, an unowned
 * hero gets one locked placeholder with no deck. An owned hero gets one widget per saved deck, and
 * none if it has no decks. Each widget's kind comes from ownership, whether the hero is in the
 * locally stored seen list and whether the deck passes validation; locked widgets then get locked
 * materials. SetView must be called before PopulateDeckWidgets, since both the faction and the
 * widget creator come from it.
 */
using System.Collections.Generic;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Decks;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.UI;

namespace BravoNor.DeckEditor.Selector
{
	public class DeckSelectorDeckListPopulator
	{
		[Inject] public LocalDataProvider LocalDataProvider {private get; set;}
		[Inject] public PlayerInventoryHolder PlayerInventoryHolder {private get; set;}
		[Inject] public DeckEditorDeckValidator DeckEditorDeckValidator {private get; set;}
		[Inject] public HeroDataService HeroDataService {private get; set;}
		[Inject] public PlayerDeckProvider PlayerDeckProvider {private get; set;}
		[Inject] public DeckListConverter DeckListConverter {private get; set;}
		[Inject] public DeckWidgetConfigurator WidgetConfigurator {private get; set;}
		[Inject] public DeckWidgetSelectorViewController WidgetController {private get; set;}
		[Inject] public DeckSelectorSelectionItemController ViewController {private get; set;}

		private DeckSelectorContentWidgetCreator WidgetCreator;
		private DeckSelectorContentView ContentView;

		public void SetView(DeckSelectorContentView view)
		{
			ContentView = view;
			WidgetCreator = new DeckSelectorContentWidgetCreator(ViewController);
		}
		
		public void PopulateDeckWidgets()
		{
			var heroes = HeroDataService.GetAllHeroIds();

			for (var i = 0; i < heroes.Count; i++)
			{
				var heroId = heroes[i];
				
				var playerDeckIds = GetPlayerDeckFromHeroID(heroId);
				if (playerDeckIds == null)
				{
					continue;
				}

				for (int j = 0; j < playerDeckIds.Count; j++)
				{
					var playerDeck = PlayerDeckProvider.FindDeckById(playerDeckIds[j]);
					SetupDeck(heroId, playerDeck);
				}
			}
			
			// FinishAdding runs once, after widgets for every hero have been added.
			ViewController.FinishAdding();
		}

		private List<string> GetPlayerDeckFromHeroID(string heroId)
		{
			var hero = HeroDataService.GetHero(heroId);
			if (hero.Faction != ContentView.FactionType)
			{
				return null;
			}
			
			// The locked placeholder is created here, and returning null keeps the caller from
			// looking for decks.
			if (!HasHero(heroId))
			{
				SetupDeck(heroId, null);
				return null;
			}

			var deckIds = PlayerDeckProvider.GetDeckIdsForHero(heroId);
			// A missing id list and an empty one both come back as null, so the caller skips the
			// hero.
			return deckIds == null || deckIds.Count == 0 ? null : deckIds;
		}

		private void SetupDeck(string heroId, PlayerDeck deck)
		{
			var deckWidget = CreateDeckFromState(heroId, deck);
			if (deckWidget == null || deckWidget.DeckWidgetView == null)
			{
				return;
			}

			WidgetController.SetSelectionItem(ContentView, deckWidget);
			WidgetConfigurator.ConfigureSelectionItem(deckWidget);
			
			var deckWidgetView = deckWidget.DeckWidgetView;
			// Only locked widgets need more setup; the rest are done after binding and
			// configuring.
			if (deckWidgetView.State != DeckSelectorType.Locked)
			{
				return;
			}

			deckWidgetView.HeroImage.material = ContentView.GetLockedMaterial(deckWidgetView.HeroImage);
			// Each card colour image gets its own material lookup, as does the hero image.
			for (var i = 0; i < deckWidgetView.DeckCardColors.Length; i++)
			{
				var image = deckWidgetView.DeckCardColors[i];
				image.material = ContentView.GetLockedMaterial(image);
			}
		}

		private DeckSelectionItem CreateDeckFromState(string heroId, PlayerDeck deck)
		{
			var deckData = deck == null ? null : DeckListConverter.ConvertToDeckData(deck);
			var deckWidget = DetermineDeckWidgetType(heroId, deckData);
			
			deckWidget.HeroId = heroId;
			deckWidget.DeckData = deck;
			deckWidget.DeckWidgetView.SetFaction(ContentView.FactionType);
			
			return deckWidget;
		}

		private DeckSelectionItem DetermineDeckWidgetType(string heroId, DeckData deckData)
		{
			if (!HasHero(heroId))
			{
				return WidgetCreator.AddLockedDeck();
			}
			
			if (!HasSeenHero(heroId))
			{
				// Example: an owned hero not yet seen whose deck fails validation gets New |
				// Invalid; once the hero is seen, the same deck gets plain Invalid.
				return IsValidMainDeck(heroId, deckData) ? WidgetCreator.AddNewNormalDeck() : WidgetCreator.AddNewInvalidDeck();
			}

			return IsValidMainDeck(heroId, deckData) ? WidgetCreator.AddNormalDeck() : WidgetCreator.AddInvalidDeck();
		}

		private bool HasSeenHero(string heroId)
		{
			var localData = LocalDataProvider.GetLocalData();
			return localData.SeenHeroes.Contains(heroId);
		}

		private bool IsValidMainDeck(string heroId, DeckData customDeckData)
		{
			// A deck counts as valid only when it exists and the validator returns 0 for a 40-card
			// size against the local inventory; a null deck is invalid.
			return customDeckData != null && DeckEditorDeckValidator.GetValidityOfDeck(heroId, customDeckData,
				       40, PlayerInventoryHolder.GetLocalPlayerInventory()) == 0;
		}

		private bool HasHero(string heroId)
		{
			return PlayerInventoryUtility.HasHero(heroId, PlayerInventoryHolder.GetLocalPlayerInventory().Heroes);
		}
	}
}
