/*
 * Applies a game's already generated rewards to the local player's inventory by dispatching
 * signals. Silver is sent only when it is positive. Packs are skipped for FTUE games or when the
 * list is empty; otherwise they are unpacked at once into per-card counts and hero ids. Heroes are
 * added to the inventory as one batch before each hero gets its initial cards and a deck.
 */
using System;
using System.Collections.Generic;
using BravoNor.Decks;
using BravoNor.Inventory;
using UnityEngine;
using strange.extensions.context.api;
using BravoNor.Engine.Data;

namespace BravoNor.GameOver
{
    public class ClientGameOverRewardsPersister : GameOverRewardsPersister
    {
        [Inject] public AddSilverToLocalPlayerInventorySignal AddSilverToLocalPlayerInventorySignal { private get; set; }
        [Inject] public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }
        [Inject] public AddHeroesToLocalPlayerInventorySignal AddHeroesToLocalPlayerInventorySignal { private get; set; }
        [Inject] public AddUnownedInitialCardsForHeroSignal AddUnownedInitialCardsForHeroSignal { private get; set; }
        [Inject] public EnsureDeckExistsForHeroSignal EnsureDeckExistsForHeroSignal { private get; set; }

        public void Persist(GameOverCoordinationRequest request)
        {
            var rewards = request.GameRewards;
            if (rewards.Silver > 0)
            {
                AddSilverToLocalPlayerInventorySignal.Dispatch(rewards.Silver);
            }

            if (ShouldPersistPacks(request))
            {
                PersistPacks(rewards.Packs);
            }
        }

        private static bool ShouldPersistPacks(GameOverCoordinationRequest request)
        {
            // WasFtueGame is checked first. For any non-FTUE request, GameRewards.Packs must be
            // non-null because Count is read directly.
            return !request.WasFtueGame && request.GameRewards.Packs.Count > 0;
        }

        void PersistPacks(IList<UnopenedBoosterPack> packs)
        {
            // Card rewards are merged by id across all packs, so repeats become a single entry
            // with a count. Hero ids stay a plain list, with duplicates kept.
            var cardRewardCounts = new Dictionary<int, int>();
            var heroRewardIds = new List<string>();
            for(int boosterPackIndex = 0; boosterPackIndex < packs.Count; boosterPackIndex++)
            {
                var unopenedPack = packs[boosterPackIndex];
                for(int boosterPackContentsIndex = 0; boosterPackContentsIndex < unopenedPack.Contents.Count; boosterPackContentsIndex++)
                {
                    var contentsEntry = unopenedPack.Contents[boosterPackContentsIndex];
                    if(contentsEntry.IsHero)
                    {
                        heroRewardIds.Add(contentsEntry.Id);
                    }
                    else
                    {
                        // Non-hero ids must be integer strings, because Int32.Parse throws
                        // otherwise. TryGetValue leaves currentCount at 0 for a new id, so ids
                        // "7", "7", "12" end as {7: 2, 12: 1}.
                        var cardId = Int32.Parse(contentsEntry.Id);
                        int currentCount;
                        cardRewardCounts.TryGetValue(cardId, out currentCount);
                        cardRewardCounts[cardId] = ++currentCount;
                    }
                }
            }
            // Empty collections are never dispatched. A pack holding only heroes sends no card
            // signal, and a pack holding only cards sends no hero signal.
            if (cardRewardCounts.Count > 0)
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(cardRewardCounts);
            }

            if (heroRewardIds.Count > 0)
            {
                AddHeroesToLocalPlayerInventorySignal.Dispatch(heroRewardIds);

                for (int i = 0; i < heroRewardIds.Count; i++)
                {
                    var heroId = heroRewardIds[i];
                    // Each hero gets its own pair of signals after the batch add. An empty
                    // callback is passed because nothing here waits on the result.
                    AddUnownedInitialCardsForHeroSignal.Dispatch(heroId, (arg) => { });
                    EnsureDeckExistsForHeroSignal.Dispatch(heroId);
                }
            }
        }
    }
}
