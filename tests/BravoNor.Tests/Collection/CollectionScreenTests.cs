using System.Collections.Generic;
using System.Linq;
using BravoNor.Common;
using BravoNor.CollectionScreen;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.HeroSelect;
using BravoNor.Engine;
using BravoNor.Inventory;
using BravoNor.UI;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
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
            // Substring(5) drops "card_", so "card_101" becomes 101; ToDictionary throws if two
            // views carry the same card id.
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
                // The collection opens on the plants faction, so only plant cards are expected to
                // be shown.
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
                // Setting the field's text triggers the filter, which applies within the next
                // frame.
                Object.FindObjectOfType<CollectionScreenView>().CardFilterView.CardFilterInputField.text = "Sprout";
                RunningApp.RunFramesUntil(() => false, 1);
                // "Sprout" matches card 101 alone.
                Assert.Equal(new[] { 101 }, ShownCards().Keys.ToArray());
            }
        }

        [Fact]
        public void Tapping_a_hero_the_player_lacks_in_the_collection_shows_the_locked_item_toast()
        {
            using (var app = new RunningApp())
            {
                var heroes = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Heroes;
                // First throws if the player owns both heroes, so the test needs at least one of
                // them lacked.
                string lacked = new[] { "Gargantuar", "CptBrainz" }.First(h => !heroes.ContainsKey(h) || heroes[h] == 0);
                app.Get<ShowCollectionScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => ShownCards().Count > 0, 20), "the collection lists cards");
                var zombies = Object.FindObjectOfType<CollectionScreenView>().transform.Find("ZombiesButton").gameObject;
                // The heroes shown are per faction, so the zombie side must be selected before a
                // zombie hero can be tapped.
                ExecuteEvents.Execute<IPointerClickHandler>(zombies, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                Assert.True(RunningApp.RunFramesUntil(() => ShownCards().Keys.Any(id => app.Get<CardDataProvider>().GetCardData(id).Faction == FactionType.Zombies), 20), "the zombie cards are listed");
                // No toast is shown before the tap, so the one found afterwards comes from the
                // tap.
                Assert.Null(Object.FindObjectOfType<InvalidDeckComponent>());

                var icon = Object.FindObjectsOfType<AutomationFindable>().Single(f => f.AutomationId == "HeroIcon_" + lacked.ToLower());
                // The lock state is read from the automation id of the lock icon.
                Assert.Equal("LockIcon_Locked", icon.GetComponent<DeckHeaderHeroIconView>().LockIcon.GetComponent<AutomationFindable>().AutomationId);
                ExecuteEvents.Execute<IPointerClickHandler>(icon.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                RunningApp.RunFramesUntil(() => false, 1);

                var toast = Object.FindObjectOfType<InvalidDeckComponent>();
                Assert.NotNull(toast);
                // The toast is shown inside the deck editor's view.
                Assert.NotNull(toast.GetComponentInParent<DeckEditorInstantiatingView>());
            }
        }

        [Fact]
        public void Tapping_a_hero_the_player_owns_in_the_collection_shows_its_description()
        {
            using (var app = new RunningApp())
            {
                // The hero must be owned, or the tap would show the locked toast instead of the
                // description.
                Assert.True(app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Heroes["Penelopea"] > 0);
                app.Get<ShowCollectionScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => ShownCards().Count > 0, 20), "the collection lists cards");

                var icon = Object.FindObjectsOfType<AutomationFindable>().Single(f => f.AutomationId == "HeroIcon_penelopea");
                ExecuteEvents.Execute<IPointerClickHandler>(icon.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<HeroDescriptionScreenView>() != null, 10), "the hero's description is loaded");
                // Its mediator fills it in once the screen is shown.
                RunningApp.RunFramesUntil(() => Object.FindObjectOfType<HeroDescriptionScreenView>().Text.text.Length > 0, 10);

                var description = Object.FindObjectOfType<HeroDescriptionScreenView>();
                Assert.Equal("Penelopea", description.HeroConfig.Guid);
                // The shown text is the translation of the hero's "_Description" key.
                Assert.Equal(app.Get<LocalizationMapper>().TranslateString("Penelopea_Description"), description.Text.text);
                Assert.NotNull(Object.FindObjectOfType<CollectionScreenView>());

                // A tap on the description dismisses it, back to the collection.
                ExecuteEvents.Execute<IPointerClickHandler>(description.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<HeroDescriptionScreenView>() == null, 10), "the description is dismissed");
                Assert.NotNull(Object.FindObjectOfType<CollectionScreenView>());
            }
        }
    }
}
