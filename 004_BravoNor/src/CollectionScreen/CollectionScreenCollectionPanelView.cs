/*
 * Builds the collection screen's single scrolling card panel and switches it between plant and
 * zombie factions. SetupView lays out a heroes header, a hero selection panel whose icon taps are
 * relayed through OnHeroIconTapped, then five colour groups, either with owned and unowned cards
 * interleaved under one header or as separate owned and to-find sections. Subheaders start blank;
 * OnSetFaction fills them with the colour names and icons of the chosen faction, scrolls back to
 * the top and toggles the per-faction object lists. SetupView must run before OnSetFaction or
 * SetHeroIconState, which use objects it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using BravoNor.Utilities;
using BravoNor.Common;
using BravoNor.DeckEditor;
using BravoNor.UI;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;

namespace BravoNor.CollectionScreen
{
	public class CollectionScreenCollectionPanelView : CardScreenPanelManager
	{
		public RectTransform CollectionHolder;
		public DeckHeaderHeroSelectionPanelView HeroSelectionPanelPrefab;
		public string HeroesHeaderLocalizationKey;
		public string CardsYouOwnLocalizationKey;
		public string CardsLocalizationKey;
		public string CardsToFindLocalizationKey;
		public int TopPadding;
		public int BetweenCollectionsPadding;
		public int AfterEachGroupPadding;
		/// <summary>
		/// When true, each colour subheader is followed by its owned then unowned cards; when
		/// false, owned and unowned cards get separate section headers and separate subheader
		/// lists.
		/// </summary>
		public bool GroupOwnedAndUnownedTogether;
		public ColorSpriteParameter SubheaderIcons;

		public Signal<string> OnHeroIconTapped = new Signal<string>();

		//we need to store the game object's that need to be enabled when in plant mode and the ones that needs to be enabled in zombie mode
		//and do it accordingly when set faction gets called.
		public List<GameObject> PlantModeGameObjectsToEnable = new List<GameObject>();
		/// <summary>
		/// Set active only in zombie mode, while the plant list is set active only in plant mode.
		/// </summary>
		public List<GameObject> ZombieModegameObjectsToEnable = new List<GameObject>();

		/// <summary>
		/// Subheader slots indexed by colour sorting order; ConfigureHeroSelectionPanelForFaction
		/// writes a colour's name and icon into the slot at that index.
		/// </summary>
		private readonly List<CardCollectionHeaderView> OwnedCardGroupHeaders = new List<CardCollectionHeaderView>();
		private readonly List<CardCollectionHeaderView> UnownedCardGroupHeaders = new List<CardCollectionHeaderView>();
		private DeckHeaderHeroSelectionPanelView DeckHeaderHeroSelectionPanelView;
		private CardCollectionPanelView CollectionPanel;

		public override void SetupView(CollectionCardFrameViewPool cardViewPool)
		{
			// Everything below is appended to this one panel in order, so the call order here is
			// the on-screen order.
			CollectionPanel = AddCardCollectionPanel(CollectionHolder);
			CollectionPanel.AddEmptySpace(TopPadding);

			AddHeaderToPanel(CollectionPanel, HeroesHeaderLocalizationKey, CardLocation.Superpower);

			DeckHeaderHeroSelectionPanelView = AddHeroSelectionPanelToPanel(CollectionPanel);
			// Forwards the hero id from the child panel straight through this view's own signal.
			DeckHeaderHeroSelectionPanelView.OnHeroIconTapped.AddListener(OnHeroIconTapped.Dispatch);

			if (GroupOwnedAndUnownedTogether)
			{
				BuildCombinedOwnedAndUnownedGroups(cardViewPool);
			}
			else
			{
				BuildSeparateOwnedAndUnownedGroups(cardViewPool);
			}
		}

		/// <summary>
		/// Five subheaders are created, all stored in OwnedCardGroupHeaders, so in combined mode
		/// UnownedCardGroupHeaders stays empty and only these get labels. Each subheader's owned
		/// group and unowned group sit directly below it, each followed by AfterEachGroupPadding.
		/// </summary>
		private void BuildCombinedOwnedAndUnownedGroups(CollectionCardFrameViewPool cardViewPool)
		{
			AddHeaderToPanel(CollectionPanel, CardsLocalizationKey, CardLocation.Owned);

			// The empty text is a placeholder until a faction is set.
			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);
		}

		/// <summary>
		/// Five owned groups then five unowned groups, each with its own subheader; the i-th
		/// subheader of either list takes the colour whose sorting order is i. The final unowned
		/// group gets no trailing padding, and BetweenCollectionsPadding separates the two
		/// sections.
		/// </summary>
		private void BuildSeparateOwnedAndUnownedGroups(CollectionCardFrameViewPool cardViewPool)
		{
			AddHeaderToPanel(CollectionPanel, CardsYouOwnLocalizationKey, CardLocation.Owned);
			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			OwnedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Owned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			CollectionPanel.AddEmptySpace(BetweenCollectionsPadding);

			AddHeaderToPanel(CollectionPanel, CardsToFindLocalizationKey, CardLocation.Unowned);
			UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
			CollectionPanel.AddEmptySpace(AfterEachGroupPadding);

			UnownedCardGroupHeaders.Add(AddSubHeaderToPanel(CollectionPanel, string.Empty));
			AddCardGroupToPanel(CollectionPanel, cardViewPool, CardLocation.Unowned);
		}

		/// <summary>
		/// Relies on SetupView having created the hero selection panel.
		/// </summary>
		public void SetHeroIconState(string heroId, DeckHeaderHeroSelectionPanelView.HeroIconState state, bool immediate)
		{
			DeckHeaderHeroSelectionPanelView.SetIconState(heroId, state, immediate);
		}

		protected override void OnSetFaction(FactionType newFaction)
		{
			ConfigureHeroSelectionPanelForFaction(newFaction);
			// 1 is the top of a vertical ScrollRect, so each faction switch starts the list at the
			// top.
			CollectionPanel.ScrollRect.verticalNormalizedPosition = 1;

			// Any faction other than Plants counts as zombie mode here.
			bool isInPlantMode = newFaction == BravoNor.Engine.FactionType.Plants;

			// We order the cards as plants first so we want to show them first every time we enter plant mode.
			// Pain though, we either only use 1 panel and move cards between the panels and slow run time (3.4 ms vs 5.4 ms)
			// or we use 2 panels (which is what we do) and we slow down a once per app launch or faction switch function.
			for (int i = 0; i < PlantModeGameObjectsToEnable.Count; i++)
			{
				PlantModeGameObjectsToEnable[i].SetActive(isInPlantMode);
			}

			for (int i = 0; i < ZombieModegameObjectsToEnable.Count; i++)
			{
				ZombieModegameObjectsToEnable[i].SetActive(!isInPlantMode);
			}
		}

		/// <summary>
		/// Only colours belonging to the faction are applied; a colour whose sorting order is
		/// negative or not below the list length is skipped, so with five slots orders 0 to 4 are
		/// used. Slots that no colour of this faction maps to keep their earlier text and icon.
		/// </summary>
		private void ConfigureHeroSelectionPanelForFaction(FactionType faction)
		{
			DeckHeaderHeroSelectionPanelView.ConfigureViewForFaction(faction);

			foreach (CardColor color in CardColorUtils.GetAllColors())
			{
				if (CardColorUtils.GetFactionForColor(color) == faction)
				{
					var sortingOrder = CardColorUtils.GetSortingOrder(color);

					if (sortingOrder >= 0 && sortingOrder < OwnedCardGroupHeaders.Count)
					{
						OwnedCardGroupHeaders[sortingOrder].SetHeader(CardColorUtils.GetLocString(color));
						OwnedCardGroupHeaders[sortingOrder].SetIcon(SubheaderIcons.GetForCardColor(color));
					}

					if (sortingOrder >= 0 && sortingOrder < UnownedCardGroupHeaders.Count)
					{
						UnownedCardGroupHeaders[sortingOrder].SetHeader(CardColorUtils.GetLocString(color));
						UnownedCardGroupHeaders[sortingOrder].SetIcon(SubheaderIcons.GetForCardColor(color));
					}
				}
			}
		}

		private DeckHeaderHeroSelectionPanelView AddHeroSelectionPanelToPanel(CardCollectionPanelView panel)
		{
			// The hero selection panel is instantiated from a prefab and added as a header, not as
			// a card group.
			var view = Object.Instantiate(HeroSelectionPanelPrefab);
			panel.AddHeader(view.gameObject);

			return view;
		}
	}
}
