/*
 * A serializable bundle of settings for a test game: deck assets, a node, and older per-faction
 * hero, board and player parameters. The getters expand a deck asset into a flat list of card ids,
 * one per copy, and fall back to fixed default names when a hero or board asset is unset. The
 * default player parameters are built at field initialization by a static helper, one separate
 * instance per faction.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer;
using UnityEngine;

namespace BravoNor.Game
{
	[Serializable]
	public class TestGameConfigData
	{
		[Header("Cards")]
		public DeckAsset PlantDeckAsset;
		public DeckAsset ZombieDeckAsset;
		public CardEntryGroup PlantDeckSimple = new CardEntryGroup();
		public CardEntryGroup ZombieDeckSimple = new CardEntryGroup();

		[Header("New Node/Player Config")]
		public NodeComponent Node;

		[Header("Old Node/Player Config")]
		public FactionType PlayingAsFaction;
		public UnityEngine.Object Board;
		public HeroAsset PlantHero;
		public HeroAsset ZombieHero;
		/// <summary>
		/// Each faction field gets its own new PlayerParameters object, so a change to one
		/// faction's parameters leaves the other unchanged.
		/// </summary>
		public PlayerParameters PlantParameters = CreatePlayerConfig(FactionType.Plants);
		public PlayerParameters ZombieParameters = CreatePlayerConfig(FactionType.Zombies);


		public virtual List<int> GetPlantCardIds()
		{
			return GetFactionCards(PlantDeckAsset);
		}
		public virtual List<int> GetPlantSuperpowerOverrideCardIds()
		{
			return GetFactionSuperpowerCards(PlantDeckAsset);
		}

		public virtual List<int> GetZombieCardIds()
		{
			return GetFactionCards(ZombieDeckAsset);
		}
		public virtual List<int> GetZombieSuperpowerOverrideCardIds()
		{
			return GetFactionSuperpowerCards(ZombieDeckAsset);
		}

		public virtual string GetPlantBoardName()
		{
			return Board != null ? Board.name : "Lawn_Plants"; // DEPRECATED - Use Node instead
		}

		public virtual string GetZombieBoardName()
		{
			return Board != null ? Board.name : "Lawn_Zombies";  // DEPRECATED - Use Node instead
		}

		public virtual string GetPlantHeroName()
		{
			return PlantHero != null ? PlantHero.name : "Penelopea";  // DEPRECATED - Use Node instead
		}

		public virtual string GetZombieHeroName()
		{
			return ZombieHero != null ? ZombieHero.name : "Gargantuar";  // DEPRECATED - Use Node instead
		}

		/// <summary>
		/// Example: an entry with guid 12 and NumCopies 3 adds 12, 12, 12. A null deck asset gives
		/// an empty list, and an entry with zero or negative copies adds nothing.
		/// </summary>
		private List<int> GetFactionCards(DeckAsset deckAsset) {
			// One by one for each card entry in the deck expand it by the number of copies
			List<int> cards = new List<int>();

			if (null != deckAsset)
			{
				foreach (CardEntry cardEntry in deckAsset.Cards.CardEntries) {
					for (int i = 0; i < cardEntry.NumCopies; i++)
					{
						cards.Add(cardEntry.CardGuid);
					}
				}
			}
			return cards;
		}
		/// <summary>
		/// Uses the same expansion as GetFactionCards, but over the deck's superpower overrides
		/// rather than its main card list.
		/// </summary>
		private List<int> GetFactionSuperpowerCards(DeckAsset deckAsset) {
			// One by one for each card entry in the deck expand it by the number of copies
			List<int> cards = new List<int>();

			if (null != deckAsset)
			{
				foreach (CardEntry cardEntry in deckAsset.SuperpowerOverrides.CardEntries) {
					for (int i = 0; i < cardEntry.NumCopies; i++)
					{
						cards.Add(cardEntry.CardGuid);
					}
				}
			}
			return cards;
		}

		/// <summary>
		/// Defaults: draw 4 deck cards and 1 superpower at the start of the game, then 1 card per
		/// turn, with both pools shuffled, a hand limit of 8, 25 health and 1 starting sun.
		/// </summary>
		private static PlayerParameters CreatePlayerConfig(FactionType faction)
		{
			PlayerParameters config = new PlayerParameters();
			config.Faction = faction;
			config.InitialCardsToDrawFromDeck = 4;
			config.InitialCardsToDrawFromSuperpowerPool = 1;
			config.InitialSunCount = 1;
			config.MinimumDeckSize = 0;
			config.NumCardsToDrawPerTurn = 1;
			config.ShuffleDeckAtStartOfGame = true;
			config.ShuffleSuperpowerPoolAtStartOfGame = true;

			config.MaxHandSize = 8;
			config.InitialHealth = 25;
			config.SuperBlockTable = new SuperBlockTable();
			config.BlockMeterMax = 100;
			config.SuperBlockHealthThreshold = Int32.MaxValue;

			return config;
		}
	}
}
