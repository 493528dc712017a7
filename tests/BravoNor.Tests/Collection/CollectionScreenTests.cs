using System.Collections.Generic;
using System.Linq;
using BravoNor.Common;
using BravoNor.CollectionScreen;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Inventory;
using BravoNor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// The collection screen as the collection button shows it, in the running app: its prefab
    /// loads, the card views list the faction's cards with the player's counts, and the search
    /// narrows the list.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class CollectionScreenTests
    {
        /// <summary>
        /// The card views shown, by card id (the automation id of their holders), with their count
        /// texts.
        /// </summary>
        internal static Dictionary<int, string> ShownCards()
        {
            return Object.FindObjectsOfType<AutomationFindable>()
                .Where(f => f.AutomationId.StartsWith("card_") && f.GetComponentInChildren<CollectionCardFrameView>() != null)
                .ToDictionary(f => int.Parse(f.AutomationId.Substring(5)), f => f.GetComponentInChildren<CollectionCardFrameView>().CountText.text);
        }

        [Fact]
        public void The_collection_screen_lists_the_owned_cards_with_their_counts_and_a_search_narrows_it()
        {
            using (var app = new RunningApp())
            {
                var owned = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards;
                var cards = app.Get<CardDataProvider>();
                var plants = owned.Keys.Where(id => cards.GetCardData(id).Faction == FactionType.Plants).ToList();
                Assert.NotEmpty(plants);

                app.Get<ShowCollectionScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => ShownCards().Count > 0, 20), "the collection lists cards");
                RunningApp.RunFramesUntil(() => false, 1);

                var shown = ShownCards();
                foreach (int id in plants)
                {
                    Assert.Equal(owned[id].ToString(), shown[id]);
                }
                Assert.DoesNotContain(shown.Keys, id => cards.GetCardData(id).Faction == FactionType.Zombies);

                // The player types a card's name into the search box.
                var sprout = cards.GetCardData(plants.Min());
                Object.FindObjectOfType<CollectionScreenView>().CardFilterView.CardFilterInputField.text = "Sprout";
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.Equal(new[] { 101 }, ShownCards().Keys.ToArray());
            }
        }
    }
}
