/*
 * Estimates by simulation how many packs of one definition a user with no cards or heroes must
 * open to reach the goal named by the request command, and returns the average as a JSON-ready
 * dictionary. HandleRequest loads and parses the pack definitions, counts the pack's distinct
 * cards per rarity and its distinct heroes, then for each iteration repeatedly calls OpenPack
 * until the command's goal predicate holds. OpenPack builds each pack with the injected factory
 * and tallies cards and heroes into dictionaries that the predicates read and HandleRequest clears
 * after each iteration. The rarity totals, HeroCount and UserInventory are fields, so
 * HandleRequest must set them before any pack is opened or any predicate runs.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.framework.api;
using ValidationAndParsing;

namespace BravoNor.AutomationServer
{
    public class AutomationGetPackOpeningStatsRequestHandler
    {
        private readonly FilePaths FilePaths;
		/// <summary>
		/// Builds each simulated pack; BuildPack is given the ICardDataProvider instance, while
		/// rarity and name lookups here go through the concrete CardDataProvider.
		/// </summary>
		private IPackFactory Factory;
		private PackDataCollectionFactory PackCollectionFactory;
	    private CardDataProvider CardDataProvider;
	    private ICardDataProvider ICardDataProvider;
        private PlayerInventoryHolder PlayerInventoryHolder;
        private LocalizationMapper LocalizationMapper;
		private StringLoader StringLoader;
		private AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal;
        private	AddHeroesToLocalPlayerInventorySignal AddHeroesToLocalPlayerInventorySignal;
        
        /// <summary>
        /// Distinct card ids of each rarity in the requested pack, read back through
        /// GetExpectedTotalCardsOfThisRarity; they start at zero on construction and HandleRequest
        /// only ever increments them.
        /// </summary>
        private int R1Count = 0;
        private int R2Count = 0;
        private int R3Count = 0;
        private int R4Count = 0;
        /// <summary>
        /// The number of distinct heroes over every group in every slot.
        /// </summary>
        private int HeroCount = 0;
        /// <summary>
        /// The simulated user's inventory of the current iteration, which every pack is built
        /// against.
        /// </summary>
        private PlayerInventory UserInventory;



        /// <summary>
        /// Resolves every dependency once from the binder, so all of these bindings must exist when
        /// the handler is constructed.
        /// </summary>
        public AutomationGetPackOpeningStatsRequestHandler(IInjectionBinder injectionBinder)
        {
            Factory = injectionBinder.GetInstance<IPackFactory>();
			PackCollectionFactory = injectionBinder.GetInstance<PackDataCollectionFactory>();
            CardDataProvider = injectionBinder.GetInstance<CardDataProvider>();
            ICardDataProvider = injectionBinder.GetInstance<ICardDataProvider>();
            PlayerInventoryHolder = injectionBinder.GetInstance<PlayerInventoryHolder>();
            LocalizationMapper = injectionBinder.GetInstance<LocalizationMapper>();
            FilePaths = injectionBinder.GetInstance<FilePaths>();
			StringLoader = injectionBinder.GetInstance<StringLoader>();
			AddCardsToLocalPlayerInventorySignal = injectionBinder.GetInstance<AddCardsToLocalPlayerInventorySignal>();
			AddHeroesToLocalPlayerInventorySignal = injectionBinder.GetInstance<AddHeroesToLocalPlayerInventorySignal>();

		}
        /// <summary>
        /// Returns the serialized response whose AveragePacksOpened is the per-iteration result
        /// summed and divided by request.Iterations; for the rarity-rate commands that result is
        /// cards of the rarity per pack rather than a pack count.
        /// </summary>
        public virtual IDictionary<string, object> HandleRequest(AutomationGetPackOpeningStatsRequest request)
        {
			// The pack definitions are reloaded and reparsed from file on every request.
			string path = FilePaths.GetPackDataPath();
            string packDefinitions = StringLoader.Load(path);
	        AutomationGetPackOpeningStatsResponseContainer container = new AutomationGetPackOpeningStatsResponseContainer(new AutomationGetPackOpeningStatsResponse ());
	        List<string> cardList = new List<string> ();

            PackDataCollection packCollection = PackCollectionFactory.CreatePackDataCollection(packDefinitions);
            PackDefinition packDef = packCollection.Lookup(request.PackId);
            // Holds each distinct card id the pack can give exactly once; its Count is the
            // full-set size that the OneOfEachCard and FourOfEachCard goals compare against.
            // Contains is a linear scan over the list.
            List<string> cardsCount = new List<string>();
            // Distinct hero ids across every slot's groups; for example, heroes {h1, h2} in one
            // group and {h2} in another give 2.
            HeroCount = packDef.Slots.SelectMany(slot => slot.GroupsWithChance).SelectMany(g => g.Group.Heroes).Distinct().Count();
            foreach(PackDefinitionSlot slot in packDef.Slots)
            {
                foreach(PackDefinitionGroupWithChance groupWithChance in slot.GroupsWithChance)
                {
                    foreach (string cardId in groupWithChance.Group.Cards)
                    {
                        if(!cardsCount.Contains(cardId))
                        {
                            cardsCount.Add(cardId);
                            // Each newly seen id adds one to its rarity's total, and a rarity
                            // outside R1 to R4 is counted nowhere. GetRarity parses the id with
                            // int.Parse, so a non-numeric card id throws FormatException here.
                            if(GetRarity(cardId) == RarityValue.R1)
                            {
                                R1Count++;
                            }
                            else if(GetRarity(cardId) == RarityValue.R2)
                            {
                                R2Count++;
                            }
                            else if (GetRarity(cardId) == RarityValue.R3)
                            {
                                R3Count++;
                            }
                            else if (GetRarity(cardId) == RarityValue.R4)
                            {
                                R4Count++;
                            }
                        }
                    }
                }
            }


            // Per-iteration tallies filled by OpenPack: copies owned per card id, and heroes seen,
            // whose value stays 1.
            Dictionary<string, int> currentCardsCount = new Dictionary<string, int>();
            Dictionary<string, int> currentHeroesCount = new Dictionary<string, int>();
            // One Random instance feeds every pack of every iteration.
            Random rand = new Random();
            // A double because the rarity-rate commands add fractional values; every other command
            // adds 1 per pack opened.
            double packsOpened = 0;

            // With zero iterations no pack is opened and the final division is 0.0 / 0, which
            // gives NaN.
            for (int i = 0; i < request.Iterations; i++)
            {

                // Every iteration is a new user whose packs are built against this cleared clone.
                PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory().Clone();

                // Clear this for this "user"
                inventory.Cards.Clear();
                inventory.Heroes.Clear();
                UserInventory = inventory;

                // Each case opens packs until its goal holds; the default case opens nothing, so
                // that iteration adds 0 to the sum.
                switch (request.Command)
                {
                    case AutomationPackOpeningCommandType.OneOfEachCard:
                       
                        // The goal is met once the full distinct set is owned. For example,
                        // with 50 possible cards the loop stops once 50 distinct cards are owned.
                        while(currentCardsCount.Keys.Count < cardsCount.Count)
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);
                                
                            packsOpened++;
                        }
                        break;
                    case AutomationPackOpeningCommandType.FourOfEachCard:

                        // Loops until every owned card has at least four copies and the distinct
                        // count reaches the full distinct set. If a card can never reach four, the
                        // loop never ends.
                        while (!HasFourOfEachCard(currentCardsCount, cardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);
                        
                            packsOpened++;
                        }
                        break;
                    case AutomationPackOpeningCommandType.FifthOfOneCard:
                        
                        // Stops as soon as any single card reaches a fifth copy.
                        while(!HasFifthOfOneCard(currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);
                           
                            packsOpened++;
                        }
                        break;
                    case AutomationPackOpeningCommandType.FourOfAllR1Cards:

                        // Stops once every distinct R1 card of the pack is owned with at least
                        // four copies; the R2 to R4 cases below follow the same pattern with their
                        // own rarity.
                        while(!HasFourOfRarity(RarityValue.R1, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);
                    
                            packsOpened++;
                        }
                        break;
                    case AutomationPackOpeningCommandType.FourOfAllR2Cards:

                        while (!HasFourOfRarity(RarityValue.R2, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);
                           
                            packsOpened++;
                        }

                        break;
                    case AutomationPackOpeningCommandType.FourOfAllR3Cards:

                        while (!HasFourOfRarity(RarityValue.R3, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);
                     
                            packsOpened++;
                        }

                        break;
                    case AutomationPackOpeningCommandType.FourOfAllR4Cards:

                        while (!HasFourOfRarity(RarityValue.R4, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);

                            packsOpened++;
                        }

                        break;
                    case AutomationPackOpeningCommandType.RarityRatesR1:

                        // Counts packs for this iteration only; the later rarity-rate cases reuse
                        // this variable because all cases share the switch's scope.
                        int packOpened = 0;
                        while (!HasHundredOfRarityType(RarityValue.R1, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);

                            packOpened++;
                        }
                        // Adds cards of this rarity per pack for the iteration; for example,
                        // reaching 100 R1 copies after 40 packs adds 100 / 40 = 2.5.
                        packsOpened += (100.0 / (double)packOpened);

                        break;
                    case AutomationPackOpeningCommandType.RarityRatesR2:
                        packOpened = 0;
                        while (!HasHundredOfRarityType(RarityValue.R2, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);

                            packOpened++;
                        }
                        packsOpened += (100.0 / (double)packOpened);
                        break;
                    case AutomationPackOpeningCommandType.RarityRatesR3:

                        packOpened = 0;
                        while (!HasHundredOfRarityType(RarityValue.R3, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);

                            packOpened++;
                        }
                        packsOpened += (100.0 / (double)packOpened);

                        break;
                    case AutomationPackOpeningCommandType.RarityRatesR4:

                        packOpened = 0;
                        while (!HasHundredOfRarityType(RarityValue.R4, currentCardsCount))
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);

                            packOpened++;
                        }
                        packsOpened += (100.0 / (double)packOpened);

                        break;
                    case AutomationPackOpeningCommandType.AllHeroes:

                        // Compares against HeroCount, the distinct heroes over all groups.
                        // currentHeroesCount is cleared after every iteration, so each iteration
                        // starts with no heroes.
                        while (currentHeroesCount.Keys.Count < HeroCount)
                        {
                            OpenPack(packDef, ref currentCardsCount, ref currentHeroesCount, rand, ref cardList);

                            packsOpened++;
                        }
                        break;
                    default:

                        break;

                }

                // Resets the per-iteration card tally so every iteration starts from an empty
                // collection. Heroes are reset here too.
                cardList.Clear();
                currentCardsCount.Clear();
                currentHeroesCount.Clear();
            }
            // For example, three iterations needing 20, 25 and 30 packs give 75 / 3 = 25.
            container.ResponseMessage.AveragePacksOpened = (double)packsOpened / request.Iterations;
            return ConvertResponse(container);
        }

        /// <summary>
        /// Looks up the card data by the id parsed as an int and casts its Rarity to RarityValue; a
        /// non-numeric id throws FormatException. The rarity predicates call this once per owned
        /// card id on every check.
        /// </summary>
        private RarityValue GetRarity(string id)
        {
            var cardData = CardDataProvider.GetCardData(int.Parse(id));
            return (RarityValue)cardData.Rarity;

        }

    /// <summary>
    /// Turns a numeric card id into its localized display name: the card data's PrefabName becomes
    /// a text key through CardTextConstants.GetName, which LocalizationMapper translates.
    /// </summary>
    private string GetCardName(string id)
        {
            
            var cardId = Convert.ToInt32(id);
            var cardData = CardDataProvider.GetCardData(cardId);
            string cardName = cardData.PrefabName;
            string localizedName = LocalizationMapper.TranslateString(CardTextConstants.GetName(cardName));

            return localizedName;
        }

        /// <summary>
        /// Opens one pack against the simulated user's inventory and tallies its contents.
        /// Each card is also dispatched to the real local inventory, so the simulation changes the
        /// live player's collection.
        /// </summary>
        private void OpenPack(PackDefinition packDef, 
            ref Dictionary<string, int> currentCardsCount, 
            ref Dictionary<string, int> currentHeroesCount, 
            Random rand, 
            ref List<string> cardList)
        {
            // UserInventory is the cleared clone that HandleRequest assigns at the start of the
            // iteration; rand is shared across calls, so successive packs differ.
            var pack = Factory.BuildPack(ICardDataProvider, rand, packDef, UserInventory);


            foreach (var card in pack.Contents)
            {
                // A hero is recorded once with a value of 1 however often it appears, because the
                // AllHeroes goal compares the number of distinct heroes.
                if (card.IsHero)
                {
                    if (!currentHeroesCount.ContainsKey(card.Id))
                    {
                        currentHeroesCount.Add(card.Id, 1);
                    }
					AddHeroesToLocalPlayerInventorySignal.Dispatch(new List<string> { card.Id });
                }
                else
                {
                    // Every card copy is counted, which the four-of, fifth-of and hundred-of goals
                    // need.
                    if (!currentCardsCount.ContainsKey(card.Id))
                    {
                        currentCardsCount.Add(card.Id, 1);
                    }
                    else
                    {
                        currentCardsCount[card.Id]++;
                    }
                    // Receives every card id in pack order, duplicates included; HandleRequest
                    // clears it after each iteration.
                    cardList.Add(card.Id);
                    // The signal's payload maps a numeric card id to a quantity; each dispatch
                    // adds one copy.
                    AddCardsToLocalPlayerInventorySignal.Dispatch(new Dictionary<int, int> { { Convert.ToInt32(card.Id), 1 } });

                }
            }
        }

        /// <summary>
        /// True only when the number of distinct owned cards reaches the full-set size and every
        /// owned card has four or more copies. For example, with 50 possible cards and all 50
        /// owned, a single card at 3 copies makes it false.
        /// </summary>
        private bool HasFourOfEachCard(Dictionary<string, int> currentCardsCount, List<string> cardsCount)
        {
            bool hasFourOfEach = true;
            // Checking the size first keeps a partial collection whose owned cards all have four
            // copies from counting as complete.
            if(currentCardsCount.Keys.Count < cardsCount.Count)
            {
                hasFourOfEach = false;
            }
            else
            {
                foreach(var key in currentCardsCount.Keys)
                {
                    if(currentCardsCount[key] < 4)
                    {
                        hasFourOfEach = false;
                        break;
                    }
                }
            }

            return hasFourOfEach;


        }

        /// <summary>
        /// True once any card's count is above four; an empty tally gives false.
        /// </summary>
        private bool HasFifthOfOneCard(Dictionary<string, int> currentCardsCount)
        {
            bool hasFifthOfOneCard = false;

            foreach(var key in currentCardsCount.Keys)
            {
                if(currentCardsCount[key] > 4)
                {
                    hasFifthOfOneCard = true;
                    break;
                }
            }

            return hasFifthOfOneCard;
        }

        /// <summary>
        /// True when every owned card of the rarity has at least four copies and the number of such
        /// owned cards reaches the pack's distinct total for that rarity. For example, with R2Count
        /// at 10, owning ten R2 cards at 4 or more copies gives true, while owning nine, or ten
        /// with one at 3 copies, gives false.
        /// </summary>
        private bool HasFourOfRarity(RarityValue rarity, Dictionary<string, int> currentCardsCount)
        {
            bool hasFourOfRaritieOrBetter = true;
            int expectedTotalCardCount = GetExpectedTotalCardsOfThisRarity(rarity);
            int cardCount = 0;
            // Without this check, an empty tally for a rarity whose expected total is 0 would pass
            // before any pack is opened; with it, at least one card must be owned.
            if(currentCardsCount.Keys.Count < 1)
            {
                hasFourOfRaritieOrBetter = false;

            }
            foreach(var key in currentCardsCount.Keys)
            {
                if(GetRarity(key) == rarity)
                {
                    cardCount++;
                    if(currentCardsCount[key] < 4)
                    {
                        hasFourOfRaritieOrBetter = false;
                        // Breaking leaves cardCount short, which has no effect because the result
                        // is already false.
                        break;
                    }
                }
            }
            if (cardCount < expectedTotalCardCount)
            {
                hasFourOfRaritieOrBetter = false;
            }


            return hasFourOfRaritieOrBetter;
        }

        /// <summary>
        /// Adds up the copies of every owned card of the rarity and returns true once the sum
        /// reaches 100; for example, 60 copies of one R1 card and 45 of another stop the count at
        /// 105.
        /// </summary>
        private bool HasHundredOfRarityType(RarityValue rarity, Dictionary<string, int> currentCardsCount)
        {
            bool hasAHundredOfThisRarity = false;
            
            int cardCount = 0;

            foreach(var key in currentCardsCount.Keys)
            {
                if(GetRarity(key) == rarity)
                {
                    cardCount += currentCardsCount[key];

                    if(cardCount >= 100)
                    {
                        hasAHundredOfThisRarity = true;
                        break;
                    }
                }
            }
            

            return hasAHundredOfThisRarity;
        }

        /// <summary>
        /// Maps a rarity to its matching count field; any rarity other than R1 to R4 gives 0.
        /// </summary>
        private int GetExpectedTotalCardsOfThisRarity(RarityValue rarity)
        {
            int expectedCardsCount = 0;
            if(rarity == RarityValue.R1)
            {
                expectedCardsCount = R1Count;
            }
            else if(rarity == RarityValue.R2)
            {
                expectedCardsCount = R2Count;
            }
            else if(rarity == RarityValue.R3)
            {
                expectedCardsCount = R3Count;
            }
            else if (rarity == RarityValue.R4)
            {
                expectedCardsCount = R4Count;
            }

            return expectedCardsCount;
        }

        /// <summary>
        /// Returns null only for a null container; HandleRequest always passes one it has built.
        /// </summary>
        private IDictionary<string, object> ConvertResponse(AutomationGetPackOpeningStatsResponseContainer responseMessage)
        {
            IDictionary<string, object> responseDictionary = null;
            if (responseMessage != null)
            {
                responseDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }
            return responseDictionary;
        }
    }
}
