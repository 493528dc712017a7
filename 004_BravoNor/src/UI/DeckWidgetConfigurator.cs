/*
 * Fills a DeckWidgetView from player deck data or from a DeckSelectionItem, choosing an
 * existing-deck layout, a create-new-deck layout or a no-valid-decks layout. The public entry
 * points resolve a deck first. Shared private helpers then set the hero icon, card colors, deck
 * name and card count label. Hero icon and card colors go through view.Config, so the widget needs
 * its Config assigned before any method here runs.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.DeckEditor.Selector;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
	public class DeckWidgetConfigurator
	{
		private const string CARD_COUNT_FORMAT_STRING = "{0}/{1} {2}";

		[Inject] public PlayerDeckProvider PlayerDeckProvider { private get; set; }
		[Inject] public HeroDataService HeroDataService { private get; set; }
		[Inject] public ResourceLoader ResourceLoader { private get; set; }
		[Inject] public SelectedDeckProvider SelectedDeckProvider { private get; set; }
		[Inject] public LocalizationMapper LocalizationMapper { private get; set; }


		public void ConfigureForFaction(DeckWidgetView view, FactionType faction)
		{
			PlayerDeck deck = SelectedDeckProvider.GetMostRecentDeck(faction);
			string deckId = deck != null ? deck.Id : string.Empty;
			Configure(view, deckId);
		}

		public void Configure(DeckWidgetView widget, string deckId)
		{
			PlayerDeck deck = PlayerDeckProvider.FindDeckById(deckId);

			// A null lookup result, whatever the id, gives the create-new-deck layout, with the
			// create icon in place of a hero icon.
			if (deck == null)
			{
				ConfigureForEmptyDeckList(widget);
			}
			else
			{
				ConfigureForDeckThatExists(widget, deck);
			}
		}

		/// <summary>
		/// Shows the invalid, lock and create icons together and swaps the deck info panel and hero
		/// image for the no-valid-decks label. Nothing else in this class re-shows the hero image
		/// or hides that label again.
		/// </summary>
		public void ConfigureForNoDeckAvailable(DeckWidgetView widget)
		{
			widget.SetInvalidIconVisible(true);
			widget.SetLockIconVisible(true);
			widget.SetCreateIconVisible(true);
			widget.DeckInfoPanel.SetActive(false);
			widget.HeroImage.gameObject.SetActive(false);
			widget.NoValidDecksLabel.gameObject.SetActive(true);
		}

		/// <summary>
		/// A selection item carries its own mask, hero id and deck name, so the widget is dressed
		/// from those instead of a deck lookup. SetDeckInfoLabelVisible(false) hides the
		/// create-new-deck label.
		/// </summary>
		public void ConfigureSelectionItem(DeckSelectionItem item)
		{
			DeckWidgetView widgetView = item.DeckWidgetView;

			widgetView.SetVisible(true);
			SetTypeFromMask(item);
			widgetView.SetDeckInfoLabelVisible(false);

			SetHeroIcon(widgetView, item.HeroId);
			SetDeckName(widgetView, item.HeroId, item.DeckName);
		}

		private void SetCardColors(DeckWidgetView view, HeroConfig heroConfig)
		{
			view.Config.SetupCardColors(view, heroConfig);
		}

		private void ConfigureForEmptyDeckList(DeckWidgetView widget)
		{
			widget.SetInvalidIconVisible(false);
			widget.SetCreateNewDeckState(true);
			SetHeroIconToCreateDeckIcon(widget);
		}

		private void ConfigureForDeckThatExists(DeckWidgetView widget, PlayerDeck deck)
		{
			// The card count label is filled for every existing deck, valid or not; validity only
			// decides the invalid icon.
			bool isDeckValid = SelectedDeckProvider.IsValidDeck(deck);
			SetCardCountForInvalidDeck(widget, deck);

			widget.SetInvalidIconVisible(!isDeckValid);
			widget.SetEditButtonVisible(true);
			widget.SetSelectedButton(true);

			SetHeroIcon(widget, deck.HeroId);
			SetDeckName(widget, deck.HeroId, deck.Name);
		}

		private void SetDeckName(DeckWidgetView widget, string heroId, string deckName)
		{
			// A deck whose name is null or empty shows the hero's localized name instead.
			if (string.IsNullOrEmpty(deckName))
			{
				string nameLocKey = HeroTextConstants.GetNameLocKey(heroId);
				deckName = LocalizationMapper.TranslateString(nameLocKey);
			}
			widget.SetDeckLabelText(deckName);
		}

		private void SetHeroIcon(DeckWidgetView widget, string heroId)
		{
			// heroConfig is dereferenced without a check, so the hero id must resolve to a config;
			// the same config feeds both the icon lookup by Guid and the card colors.
			HeroConfig heroConfig = HeroDataService.GetHero(heroId);
			Sprite heroSprite = HeroResourceLoader.LoadSmallIconSpriteForHero(
				ResourceLoader, heroConfig.Guid);

			widget.SetHeroIcon(heroSprite);
			SetCardColors(widget, heroConfig);
		}

		private void SetHeroIconToCreateDeckIcon(DeckWidgetView widget)
		{
			Sprite sprite = HeroResourceLoader.LoadSmallIconSpriteForCreateDeck(ResourceLoader);
			widget.SetHeroIcon(sprite);
		}

		private void SetTypeFromMask(DeckSelectionItem item)
		{
			DeckSelectorType type = item.Type;
			DeckWidgetView widgetView = item.DeckWidgetView;

			// Flags are tested independently, so one mask can show edit, select and new together.
			// Invalid is checked before Locked and wins when both are set: a locked invalid deck
			// shows the invalid icon and card count but no lock icon.
			if ((type & DeckSelectorType.EditMask) != 0)
			{
				widgetView.SetEditButtonVisible(true);
			}

			if ((type & DeckSelectorType.SelectMask) != 0)
			{
				widgetView.SetSelectedButton(true);
			}

			if ((type & DeckSelectorType.New) != 0)
			{
				widgetView.SetNewIconVisible(true);
			}

			if ((type & DeckSelectorType.Invalid) != 0)
			{
				widgetView.SetInvalidIconVisible(true);
				SetCardCountForInvalidDeck(widgetView, item.DeckData);
			}
			else if ((type & DeckSelectorType.Locked) != 0)
			{
				widgetView.SetLockIconVisible(true);
				widgetView.SetSelectedButton(true);
			}
		}

		/// <summary>
		/// Writes the valid count, then a slash and 40, then a space and the translated text; for
		/// example, 32 valid cards gives 32/40 followed by the translation. A null deck leaves the
		/// label untouched.
		/// </summary>
		private void SetCardCountForInvalidDeck(DeckWidgetView view, PlayerDeck deck)
		{
			if (deck == null)
			{
				return;
			}
			string cardCountErrorStr = LocalizationMapper.TranslateString("TEAMMATES");
			int validCardCount = SelectedDeckProvider.GetValidCardCount(deck);
			string cardCountValueStr = string.Format(
				CARD_COUNT_FORMAT_STRING,
				validCardCount,
				40,
				cardCountErrorStr);


			view.SetCardCountValues(cardCountValueStr);
		}
	}
}
