/*
 * Builds a main deck for a hero out of the local player's card collection. BuildDeckForHero
 * resolves a theme, stores the player's inventory in a field, and hands off to DoMakeDeck.
 * DoMakeDeck splits the eligible owned cards into an unseen pool and a seen pool. Each pool then
 * goes through WeighAndPopulateDeck, a greedy loop that re-weights every remaining candidate
 * against the cards already chosen and adds the heaviest, until the deck reaches 40 cards or the
 * pool empties. Unseen cards are offered first. The injected services must be set before any call,
 * and a deck passed in is filled in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BravoNor.Core.Data;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	public class AutoDeckBuilder
	{
		/// <summary>
		/// One owned card under consideration. Num is how many more copies may be added, and Weight
		/// is the score used to rank the card each round.
		/// </summary>
		public class Candidate
		{
			public int GUID;

			public int Num;

			public float CostWeight;

			public float RarityWeight;

			public float TypeWeight;

			public float TeamWeight;

			public float ThemeWeight;

			public float RandomWeight;

			public float Weight;

			public CardData Data;

			public void SetWeights(float cost, float rarity, float type, float team, float theme, float random)
			{
				CostWeight = cost;
				RarityWeight = rarity;
				TypeWeight = type;
				TeamWeight = team;
				ThemeWeight = theme;
				RandomWeight = random;
				// The total is a product, so any factor of 0 zeroes the card and factors below 1
				// shrink it. For example, 2 × 0.5 × 1 × 1 × 1 × 1.5 gives 1.5.
				Weight = CostWeight * RarityWeight * TypeWeight * TeamWeight * ThemeWeight * RandomWeight;
			}
		}

		public const string ALL_HEROES_HERO_ID = "All";

		/// <summary>
		/// The same text that BuildDeckForHero substitutes when no theme name is given.
		/// </summary>
		public const string DEFAULT_DECK_THEME = "All_Dynamic_Theme";

		/// <summary>
		/// Set by BuildDeckForHero and read by DoMakeDeck, so DoMakeDeck depends on that call
		/// having run first.
		/// </summary>
		private PlayerInventory PlayerInventory;

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject]
		public AffinityCalculator AffinityCalculator { private get; set; }

		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }

		[Inject]
		public DeckThemeProvider DeckThemeProvider { private get; set; }

		public bool VerboseLogging { get; set; }

		/// <summary>
		/// An unknown theme name falls back to a random theme of the hero, because FindIndex
		/// returns -1 for it. If the hero has no themes, Next(0) returns 0 and indexing the empty
		/// list throws.
		/// </summary>
		public virtual AutoDeckBuilderResults BuildDeckForHero(string heroId, string themeName, DeckData currentDeck)
		{
			Logger.LogDebug("DECKBUILDER", "AutoDeckBuilder.BuildDeckForHero called with heroId: " + heroId + "  themeName: " + themeName + "  currentDeck.DeckName: " + ((currentDeck != null) ? currentDeck.DeckName : "<NULL>"));
			if (string.IsNullOrEmpty(themeName))
			{
				themeName = "All_Dynamic_Theme";
			}
			List<DeckThemeInterface> themesForHero = GetThemesForHero(heroId);
			int num = themesForHero.FindIndex((DeckThemeInterface deckTheme) => deckTheme.Name == themeName);
			if (num < 0)
			{
				num = new System.Random().Next(themesForHero.Count);
			}
			DeckThemeInterface deckThemeInterface = themesForHero[num];
			Logger.LogDebug("DECKBUILDER", "AutoDeckBuilder.BuildDeckForHero using theme: " + deckThemeInterface.Name);
			PlayerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			return new AutoDeckBuilderResults
			{
				DeckData = DoMakeDeck(deckThemeInterface, heroId, currentDeck),
				HeroId = heroId,
				Theme = deckThemeInterface.Name
			};
		}

		/// <summary>
		/// Counts the ids whose displayed sun cost equals targetCost. A repeated id counts once per
		/// entry.
		/// </summary>
		private int ExistingCardCountForCost(List<int> cardIds, int targetCost)
		{
			List<int> list = cardIds.FindAll((int id) => CardDataProvider.GetCardData(id).DisplaySunCost == targetCost);
			return list.Count;
		}

		/// <summary>
		/// The copies that can still be added: owned minus already in the deck, capped at 4 minus
		/// in-deck unless the card ignores the deck limit. For example, own 6 with 1 in the deck
		/// gives min(5, 3) = 3. Own 2 with 2 in the deck gives 0, which the caller rejects.
		/// </summary>
		private int GetRemainingAllowedCountOfCard(int cardGuid, int currentCountOfCard, DeckData deck)
		{
			CardData cardData = CardDataProvider.GetCardData(cardGuid);
			int num = NumCardInstancesInDeck(cardGuid, deck);
			int num2 = currentCountOfCard - num;
			int num3 = (cardData.IgnoreDeckLimit ? num2 : (4 - num));
			int result = Math.Min(num2, num3);
			return result;
		}

		/// <summary>
		/// Compares the card's faction with the faction configured for the hero.
		/// </summary>
		private bool IsCardInHeroFaction(CardData cardData, string heroId)
		{
			HeroConfig hero = HeroDataService.GetHero(heroId);
			FactionType faction = hero.Faction;
			return cardData.Faction == faction;
		}

		/// <summary>
		/// Only the total Weight is set here. The per-factor weights stay 0 until SetWeights runs.
		/// </summary>
		private Candidate CreateCandidate(int cardGuid, int countOfCard, float weight, CardData cardData)
		{
			Candidate result = new Candidate
			{
				GUID = cardGuid,
				Num = countOfCard,
				Weight = weight,
				Data = cardData
			};
			return result;
		}

		private DeckData DoMakeDeck(DeckThemeInterface theme, string heroId, DeckData existingData)
		{
			Logger.LogDebug("DECKBUILDER", () => "AutoDeckBuilder.DoMakeDeck called with heroId: " + heroId + "  theme.Name: " + theme.Name + "  DeckName: " + ((existingData != null) ? existingData.DeckName : "<NULL>"));
			// With no deck given, a fresh DeckAsset is converted to start empty. Otherwise the
			// supplied deck's own list receives the new cards.
			DeckData deckData = existingData ?? ScriptableObject.CreateInstance<DeckAsset>().ToDeckData();
			HeroConfig hero = HeroDataService.GetHero(heroId);
			LocalData localData = LocalDataProvider.GetLocalData();
			List<Candidate> list = new List<Candidate>();
			List<Candidate> list2 = new List<Candidate>();
			foreach (KeyValuePair<int, int> card in PlayerInventory.Cards)
			{
				int key = card.Key;
				CardData cardData = CardDataProvider.GetCardData(key);
				// Cards the hero may not use in a main deck never become candidates.
				if (!DeckEditorUtils.IsCardAllowedInMainDeck(hero, cardData))
				{
					continue;
				}
				Logger.LogVerbose("DECKBUILDER", () => " - Considering card " + GetLocalizedCardName(key));
				int remainingAllowedCountOfCard = GetRemainingAllowedCountOfCard(card.Key, card.Value, deckData);
				if (remainingAllowedCountOfCard < 1)
				{
					Logger.LogVerbose("DECKBUILDER", () => "   - REJECTING: GetRemainingAllowedCountOfCard < 1");
					continue;
				}
				// Cards absent from the locally stored seen set go to the new-card pool.
				bool flag = !localData.SeenCards.Contains(card.Key);
				Candidate candidate = CreateCandidate(card.Key, remainingAllowedCountOfCard, 1f, cardData);
				if (flag)
				{
					Logger.LogVerbose("DECKBUILDER", () => "   - Adding Card to new card Pool");
					list2.Add(candidate);
				}
				else
				{
					Logger.LogVerbose("DECKBUILDER", () => "   - Adding Card to all cards Pool");
					list.Add(candidate);
				}
			}
			Logger.LogVerbose("DECKBUILDER", () => " - WeighAndPopulateDeck on new card pool to fill out MainDeckCard list...");
			// The unseen pool fills first, so its cards take slots ahead of seen cards. The second
			// pass only tops up whatever remains of the 40.
			WeighAndPopulateDeck(list2, deckData.MainDeckCardIds, 40, theme);
			Logger.LogVerbose("DECKBUILDER", () => " - WeighAndPopulateDeck on all cards pool to fill out MainDeckCard list...");
			WeighAndPopulateDeck(list, deckData.MainDeckCardIds, 40, theme);
			// Filling never goes past 40, so this trim only removes cards when the supplied deck
			// already held more than 60.
			RemoveCardsToFitMaxLimit(deckData.MainDeckCardIds, 60);
			Logger.LogDebug("DECKBUILDER", () => GenerateDebugDeckListString("Main Deck", deckData.MainDeckCardIds));
			return deckData;
		}

		private string GetLocalizedCardName(int cardId)
		{
			CardData cardData = CardDataProvider.GetCardData(cardId);
			return LocalizationMapper.TranslateString(CardTextConstants.GetName(cardData.PrefabName));
		}

		private string GenerateDebugDeckListString(string deckListName, ICollection<int> cardIds)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Final " + deckListName + " contents (" + cardIds.Count + " total cards): ");
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			int[] array = new int[11];
			foreach (int cardId in cardIds)
			{
				if (dictionary.ContainsKey(cardId))
				{
					dictionary[cardId]++;
				}
				else
				{
					dictionary[cardId] = 1;
				}
				CardData cardData = CardDataProvider.GetCardData(cardId);
				// Costs outside 0 to 10 fall into the end buckets, which keeps the index inside
				// the 11-slot curve array. For example, cost 12 counts under 10.
				int num = Mathf.Clamp(cardData.DisplaySunCost, 0, 10);
				array[num]++;
			}
			List<int> list = new List<int>(dictionary.Keys);
			HeroSelectScreenDeckSorter comparer = new HeroSelectScreenDeckSorter
			{
				CardDataProvider = CardDataProvider,
				LocalData = LocalDataProvider.GetLocalData()
			};
			// Entries are ordered by the hero select screen's sorter before they are listed.
			list.Sort(comparer);
			foreach (int item in list)
			{
				string localizedCardName = GetLocalizedCardName(item);
				stringBuilder.Append(dictionary[item] + "x " + localizedCardName + ", ");
			}
			stringBuilder.Append("\nCurve: [");
			for (int i = 0; i < array.Length; i++)
			{
				stringBuilder.Append(array[i]);
				if (i != array.Length - 1)
				{
					stringBuilder.Append(", ");
				}
			}
			stringBuilder.Append("]");
			return stringBuilder.ToString();
		}

		private void WeightCandidate(Candidate candidate, List<int> cardIds, DeckThemeInterface theme)
		{
			// The calculator turns each affinity into a multiplier. The cost, type and team
			// affinities read the cards already chosen, so the weights must be recomputed every
			// round.
			float multipliableAffinityValue = AffinityCalculator.GetMultipliableAffinityValue(AffinityCalculator.GetCostAffinity(candidate, cardIds, theme));
			float multipliableAffinityValue2 = AffinityCalculator.GetMultipliableAffinityValue(AffinityCalculator.GetRarityAffinity(candidate, theme));
			float multipliableAffinityValue3 = AffinityCalculator.GetMultipliableAffinityValue(AffinityCalculator.GetTypeAffinity(candidate, cardIds, theme));
			float multipliableAffinityValue4 = AffinityCalculator.GetMultipliableAffinityValue(AffinityCalculator.GetTeamAffinity(candidate, cardIds));
			float multipliableAffinityValue5 = AffinityCalculator.GetMultipliableAffinityValue(AffinityCalculator.GetThemeAffinity(candidate, theme));
			// A random factor between 1 and the theme's maximum, so two runs can pick differently.
			float num = UnityEngine.Random.Range(1f, theme.GetRandomWeightMax());
			candidate.SetWeights(multipliableAffinityValue, multipliableAffinityValue2, multipliableAffinityValue3, multipliableAffinityValue4, multipliableAffinityValue5, num);
			Logger.LogVerbose("DECKBUILDER SUPERVERBOSE", () => "    - Weighting " + GetLocalizedCardName(candidate.GUID) + ", total weight: " + candidate.Weight + "\n        Cost weight: " + candidate.CostWeight + "\n        Rarity weight:  " + candidate.RarityWeight + "\n        Type weight:  " + candidate.TypeWeight + "\n        Team weight:  " + candidate.TeamWeight + "\n        Theme weight:  " + candidate.ThemeWeight + "\n        Random weight:  " + candidate.RandomWeight);
		}

		private void FillWithCandidate(Candidate candidate, List<int> cardList, int maxSize)
		{
			// Adds at most the slots left. With 38 cards, a maximum of 40 and Num 3, only 2 copies
			// go in. The third copy is lost, because the candidate has already left the pool.
			int num = maxSize - cardList.Count;
			int num2 = Math.Min(num, candidate.Num);
			for (int i = 0; i < num2; i++)
			{
				cardList.Add(candidate.GUID);
			}
			Logger.LogDebug("DECKBUILDER", () => "    - Adding " + num2 + "x " + GetLocalizedCardName(candidate.GUID) + ", total weight: " + candidate.Weight);
			Logger.LogVerbose("DECKBUILDER", () => "        Cost weight: " + candidate.CostWeight + "\n        Rarity weight:  " + candidate.RarityWeight + "\n        Type weight:  " + candidate.TypeWeight + "\n        Team weight:  " + candidate.TeamWeight + "\n        Theme weight:  " + candidate.ThemeWeight + "\n        Random weight:  " + candidate.RandomWeight);
		}

		private bool CanFill(List<Candidate> cardPool, List<int> cardList, int maxSize)
		{
			if (cardList.Count < maxSize)
			{
				return cardPool.Count > 0;
			}
			return false;
		}

		/// <summary>
		/// Sorts and removes from the caller's list, so the pool is consumed. Each round weighs
		/// every candidate still in the pool once.
		/// </summary>
		private void WeighAndPopulateDeck(List<Candidate> allCards, List<int> cardIds, int maxSize, DeckThemeInterface theme)
		{
			Logger.LogVerbose("DECKBUILDER", () => " - WeighAndPopulateDeck() called with " + allCards.Count + " candidates to fill out " + (maxSize - cardIds.Count) + " remaining slots out of " + maxSize + " max");
			List<Candidate> list = allCards;
			while (CanFill(list, cardIds, maxSize))
			{
				foreach (Candidate item in list)
				{
					WeightCandidate(item, cardIds, theme);
				}
				// Sorted by descending weight. List.Sort is unstable, so candidates with equal
				// weight may come out in any order.
				list.Sort((Candidate lhs, Candidate rhs) => rhs.Weight.CompareTo(lhs.Weight));
				Candidate candidate = list[0];
				list.RemoveAt(0);
				FillWithCandidate(candidate, cardIds, maxSize);
			}
		}

		private bool MatchesHeroColor(CardColor heroColors, CardColor cardColor)
		{
			// A colorless card (0) matches any hero. Otherwise any shared flag bit is enough: hero
			// 0b011 and card 0b010 match.
			if (cardColor == 0)
			{
				return true;
			}
			return (heroColors & cardColor) != 0;
		}

		private int NumCardInstancesInDeck(int cardId, DeckData deck)
		{
			return deck.MainDeckCardIds.FindAll((int id) => id == cardId).Count;
		}

		public List<DeckThemeInterface> GetThemesForHero(string heroId)
		{
			return DeckThemeProvider.GetThemesForHero(heroId);
		}

		/// <summary>
		/// An exact, case-sensitive comparison of theme names.
		/// </summary>
		public bool IsValidTheme(string heroId, string themeName)
		{
			List<DeckThemeInterface> themesForHero = GetThemesForHero(heroId);
			for (int i = 0; i < themesForHero.Count; i++)
			{
				if (themesForHero[i].Name == themeName)
				{
					return true;
				}
			}
			return false;
		}

		private void RemoveCardsToFitMaxLimit(List<int> cardIds, int maxLimit)
		{
			while (cardIds.Count > maxLimit)
			{
				// Removes a randomly chosen entry on each pass until the count is at most
				// maxLimit. A list already within the limit is left untouched.
				cardIds.RemoveAt(new System.Random().Next(0, cardIds.Count));
			}
		}
	}
}
