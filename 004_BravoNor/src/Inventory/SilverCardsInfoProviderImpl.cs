/*
 * Works out how far a player is from owning every purchasable silver card and how much silver that
 * still costs. The purchasable list is loaded once from the Silver set and cached. Owned counts
 * are read from the local inventory and capped per card. The shortfall is turned into packs of
 * three, priced by a remote integer property, and the player's available silver is subtracted.
 * GetSilverCardsRemainingCount relies on GetSilverCardsOwnedCount having loaded the cache, so it
 * calls that first.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Common;
using BravoNor.Utilities;


namespace BravoNor.Inventory
{
    public class SilverCardsInfoProviderImpl : SilverCardsInfoProvider
    {
        [Inject] public CardDataProvider CardDataProvider { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// Filled lazily by EnsureSilverCardsLoaded and never cleared, so later changes to the card
        /// data are not picked up.
        /// </summary>
        private readonly List<CardData> AllPurchasableSilverCards = new List<CardData>();


        public const int TOKEN_ZOMBIE_CARD_ID = 50;

        public const string SILVER_SET_NAME = "Silver";

        private const string SILVER_PACK_COST_GATS_KEY = "SilverPackCost";
        private const int DEFAULT_SILVER_PACK_COST = 100;

        /// <summary>
        /// Caps each card's contribution; 100 purchasable cards give 400 copies to collect.
        /// </summary>
        private const int MAX_NUMBER_OF_EACH_SILVER_CARD = 4;

        // Silver is priced in packs of three cards.
        private const double CARDS_PER_PACK = 3.0;

        // This should be 100 since there was originally 100 cards in the silver set. This may changed if the product team chooses.
        private const int EXPECTED_SILVER_CARDS_COUNT = 100;

        public int GetSilverCardsOwnedCount()
        {
            EnsureSilverCardsLoaded();

            int cardsOwnedCount = 0;

            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            for(int i = 0; i < AllPurchasableSilverCards.Count; i++)
            {
                int cardsOfIdOwned;
                // TryGetValue leaves cardsOfIdOwned at 0 when the card is not in the inventory.
                playerInventory.Cards.TryGetValue(AllPurchasableSilverCards[i].Id, out cardsOfIdOwned);
                // Clamping to the range 0 to 4 keeps extra copies from pushing the remaining count
                // below zero: 6 owned counts as 4, and -1 counts as 0.
                cardsOfIdOwned = ClampSilverCardInventory(cardsOfIdOwned);

                cardsOwnedCount += cardsOfIdOwned;
            }

            return cardsOwnedCount;
        }

        public int GetSilverCardsRemainingCount()
        {
            // Called first because it loads the cached list; otherwise the Count on the next line
            // could be 0.
            int cardsOwnedCount = GetSilverCardsOwnedCount();
            return (AllPurchasableSilverCards.Count * MAX_NUMBER_OF_EACH_SILVER_CARD) - cardsOwnedCount;
        }

        private void EnsureSilverCardsLoaded()
        {
            //  We only load these from disk once, then keep them around. If the underlying data changes this might break.
            if(AllPurchasableSilverCards.Count == 0)
            {
                // If the set has no purchasable cards, the list stays empty and this load repeats
                // on every call.
                var allSilverCards = new List<CardData>();
                CardDataProvider.GetAllCardsInSet(allSilverCards, SILVER_SET_NAME);

                for(int i = 0; i < allSilverCards.Count; i++)
                {
                    if(IsPurchasable(allSilverCards[i]))
                    {
                        AllPurchasableSilverCards.Add(allSilverCards[i]);
                    }
                }

                int cardsAcquirableCount = AllPurchasableSilverCards.Count;
                // A count other than EXPECTED_SILVER_CARDS_COUNT is only logged, and the loaded
                // cards are used as they are.
                if(cardsAcquirableCount != EXPECTED_SILVER_CARDS_COUNT)
                {
                    ChannelLogger.LogError("PERSISTENCE", string.Format("There are {0} silver cards for the purposes of silver currency, expected {1}.", cardsAcquirableCount, EXPECTED_SILVER_CARDS_COUNT));
                }
            }
        }

        private static bool IsPurchasable(CardData cardData)
        {
            // Power cards, primary power cards, unusable cards and the card with
            // TOKEN_ZOMBIE_CARD_ID are left out of the purchasable set.
            return !cardData.IsPower && !cardData.IsPrimaryPower && cardData.Usable && (cardData.Id != TOKEN_ZOMBIE_CARD_ID);
        }

        private int ClampSilverCardInventory(int cardsOfIdOwned)
        {
            return Math.Min(MAX_NUMBER_OF_EACH_SILVER_CARD, Math.Max(0, cardsOfIdOwned));
        }

        private bool IsSilverCard(int cardId)
        {
            CardData cardData = CardDataProvider.GetCardData(cardId);

            // An unknown ID gives null card data and therefore false.
            return cardData != null && (cardData.Set == SILVER_SET_NAME);
        }

        public bool HasEnoughSilverAlready()
        {
            // GetSilverStillToAcquireAmount never returns a negative, so this is true only when it
            // returns 0.
            return GetSilverStillToAcquireAmount() < 1;
        }

        public int GetSilverStillToAcquireAmount()
        {
            int silverRequiredForRemainingCards = SilverRequiredForRemainingCards();
            int silverPlayerHasAvailable = PlayerInventoryHolder.GetLocalPlayerInventory().GetAvailableSilver();
            
            // When available silver covers the cost, this returns 0 rather than a negative
            // surplus.
            if(silverRequiredForRemainingCards <= silverPlayerHasAvailable)
            {
                return 0;
            }
            else
            {
                return silverRequiredForRemainingCards - silverPlayerHasAvailable;
            }
        }

        private int SilverRequiredForRemainingCards()
        {
            int silverCardRemainingCount = GetSilverCardsRemainingCount();
            // Dividing by a double before Ceiling rounds a partial pack up: 151 cards left is
            // 50.33 packs, charged as 51, where integer division would give 50.
            int numberOfPacks = (int) Math.Ceiling(silverCardRemainingCount / CARDS_PER_PACK);
            // Example: 150 cards left need 50 packs, costing 5000 at the default 100 each; with
            // 3200 available, GetSilverStillToAcquireAmount returns 1800.
            int silverCostInSholi = numberOfPacks * GetSilverPackCost();
            return silverCostInSholi;
        }

        private int GetSilverPackCost()
        {
            // DEFAULT_SILVER_PACK_COST is passed as the default for the SilverPackCost key.
            return GatsClient.GetIntegerProperty(SILVER_PACK_COST_GATS_KEY, DEFAULT_SILVER_PACK_COST);
        }

        public HashSet<int> GetAllSilverCardIds() {
            EnsureSilverCardsLoaded();

            // A new set is built on each call, so callers can change it without touching the
            // cache.
            HashSet<int> allSilverCardIds = new HashSet<int>();
            foreach(CardData cardData in AllPurchasableSilverCards) {
                if(cardData != null) {
                    allSilverCardIds.Add(cardData.Id);
                }
            }

            return allSilverCardIds;
        }
    }
}
