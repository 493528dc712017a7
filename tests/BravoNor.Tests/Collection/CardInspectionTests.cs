using System.Linq;
using BravoNor.CardInspection;
using BravoNor.CollectionScreen;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// A card's inspection as the collection opens it (a tap on the card, then on its info button),
    /// in the running app: the overlay loads over the collection with the card's panel.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class CardInspectionTests
    {
        [Fact]
        public void The_info_button_of_a_card_in_the_collection_opens_its_inspection()
        {
            using (var app = new RunningApp())
            {
                app.Get<ShowCollectionScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => CollectionScreenTests.ShownCards().ContainsKey(101), 20), "the collection lists cards");
                // This runs exactly one frame, because the condition never holds and only the
                // frame count ends the wait.
                RunningApp.RunFramesUntil(() => false, 1);
                var card = Object.FindObjectsOfType<AutomationFindable>().First(f => f.AutomationId == "card_101").GetComponentInChildren<CollectionCardFrameView>();
                // The first tap shows the card's buttons, and the second tap hits the only one of
                // them that is active, the info button.
                RunningApp.Tap(card.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                RunningApp.Tap(card.ButtonUnderlay.AllButtons.First(b => b.gameObject.activeSelf).gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<CardInspectionPanelView>().Any(p => p.InspectedCardId == 101), 10), "the card is inspected");
                RunningApp.RunFramesUntil(() => false, 1);
                var panel = Object.FindObjectsOfType<CardInspectionPanelView>().Single(p => p.InspectedCardId == 101);
                // The card's name (its localization key's text) and the copies the player owns.
                Assert.Contains("Sprout", panel.CardNameLabelUI.text);
                int owned = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards[101];
                // The count is shown with an "x" prefix; 3 owned copies read "x3".
                Assert.Equal("x" + owned, panel.CardCountLabel.text);
                Assert.NotNull(Object.FindObjectOfType<CollectionScreenView>());
            }
        }

        [Fact]
        public void Two_cards_inspected_one_after_the_other_each_show_their_card_view()
        {
            using (var app = new RunningApp())
            {
                // Each card is inspected only after the previous inspection was dismissed, so
                // every panel is built anew.
                foreach (int cardId in new[] { 101, 111 })
                {
                    var overlay = Inspect(app, cardId);
                    var panel = Object.FindObjectsOfType<CardInspectionPanelView>().Single(p => p.InspectedCardId == cardId);
                    // The card view attached to the panel: its frame shows the card's cost and
                    // health from the card's data.
                    CardData data = app.Get<CardDataProvider>().GetCardData(cardId);
                    var frame = (BravoNor.Game.CardFrameViewComponent)panel.GetAttachedCard().GetFrame();
                    // This checks that the frame belongs to this panel and not to one left from
                    // the previous card.
                    Assert.Same(panel.gameObject, frame.GetComponentInParent<CardInspectionPanelView>().gameObject);
                    Assert.Equal(data.DisplaySunCost.ToString(), frame.SunCostUI.text);
                    Assert.Equal(data.DisplayHealth.ToString(), frame.HealthUI.text);
                    // Dismissing the inspection here is what lets the next iteration's Inspect
                    // find a single overlay.
                    TapCardAndWaitForDismiss(overlay);
                }
            }
        }

        [Fact]
        public void A_swipe_in_the_inspection_of_two_cards_brings_the_next_card_to_the_centre()
        {
            using (var app = new RunningApp())
            {
                app.Get<ShowCardInspectionOverlaySignal>().Dispatch(new CardInspectionOverlayConfig { CardsToBeViewed = { 101, 111 } });
                // Card 111's panel exists only once the overlay has built panels for both cards.
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<CardInspectionPanelView>().Any(p => p.InspectedCardId == 111), 10), "both cards are inspected");
                RunningApp.RunFramesUntil(() => false, 2);
                var scroller = Object.FindObjectOfType<CardInspectionOverlayView>().SnapScroller;
                // A scroll left brings the following card, 111, into the centre attach point.
                scroller.ScrollLeftRequested.Dispatch();
                RunningApp.RunFramesUntil(() => false, 1);
                Assert.Equal(111, scroller.CenterPanelAttachPoint.GetComponentInChildren<CardInspectionPanelView>().InspectedCardId);
            }
        }

        /// <summary>
        /// Opens the card's inspection with its crafting controls and waits until they are shown.
        /// </summary>
        static CardInspectionOverlayView Inspect(RunningApp app, int cardId)
        {
            app.Get<ShowCardInspectionOverlaySignal>().Dispatch(new CardInspectionOverlayConfig { CardsToBeViewed = { cardId }, ShowCrafting = true });
            Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectsOfType<CardInspectionPanelView>().Any(p => p.InspectedCardId == cardId)
                && Object.FindObjectOfType<CardInspectionOverlayView>().CraftingContainerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle"), 10), "the card is inspected with its crafting controls");
            RunningApp.RunFramesUntil(() => false, 1);
            return Object.FindObjectOfType<CardInspectionOverlayView>();
        }

        /// <summary>
        /// A tap on the inspected card, as a touch down and up on the scroller: it commits the
        /// craft and dismisses the inspection.
        /// </summary>
        static void TapCardAndWaitForDismiss(CardInspectionOverlayView overlay)
        {
            TapCard(overlay);
            Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<CardInspectionOverlayView>() == null, 10), "the inspection is dismissed");
        }

        static void TapCard(CardInspectionOverlayView overlay)
        {
            var touch = new PointerEventData(EventSystem.current) { position = new Vector2(960, 540) };
            // A down and an up at the same position make a tap rather than a drag for the
            // scroller.
            ExecuteEvents.Execute<IPointerDownHandler>(overlay.SnapScroller.Scroller.gameObject, touch, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute<IPointerUpHandler>(overlay.SnapScroller.Scroller.gameObject, touch, ExecuteEvents.pointerUpHandler);
        }

        /// <summary>
        /// The new player's cards, with the sparks given (as a reward would), reach the server with
        /// the inventory's sync; the player's inventory as the server answers it.
        /// </summary>
        static PlayerInventory SyncInventory(RunningApp app, int sparksGiven)
        {
            // The sparks go into the delta holder so that the sync sends them to the server.
            app.Get<PlayerInventoryDeltaHolder>().GetLocalPlayerInventory().Sparks += sparksGiven;
            bool? synced = app.Sync<SyncPlayerInventorySignal>(SyncLevelRequired.IfDelta, 10);
            // A null result means the sync did not finish within 10 s, while false means it
            // finished and failed.
            Assert.True(synced != null, "the inventory is synced");
            Assert.True(synced);
            return app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
        }

        [Fact]
        public void Recycling_a_card_in_its_inspection_turns_a_copy_into_sparks()
        {
            using (var app = new RunningApp())
            {
                // Syncing with no sparks given makes the server hold the starting cards, so that a
                // copy can be recycled.
                var inventory = SyncInventory(app, 0);
                int owned = inventory.Cards[101];
                int sparks = inventory.Sparks;
                int price = app.Get<CardDataProvider>().GetCardData(101).CraftingSell;

                // The balance shown counts the sparks up at once; the tap that dismisses the
                // inspection commits the recycling to the server.
                var overlay = Inspect(app, 101);
                Assert.Equal(sparks.ToString(), overlay.SparkBalance.text);
                RunningApp.Tap(overlay.SellButton.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                // The balance counts up at once, but the owned count stays until the dismissing
                // tap commits.
                Assert.Equal((sparks + price).ToString(), overlay.SparkBalance.text);
                Assert.Equal(owned, inventory.Cards[101]);
                TapCardAndWaitForDismiss(overlay);
                inventory = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
                // For example, 3 copies, 10 sparks and a sell price of 5 become 2 copies and 15
                // sparks.
                Assert.Equal(owned - 1, inventory.Cards[101]);
                Assert.Equal(sparks + price, inventory.Sparks);
            }
        }

        [Fact]
        public void Crafting_a_card_the_player_lacks_in_its_inspection_spends_sparks_and_adds_it()
        {
            using (var app = new RunningApp())
            {
                const int lacked = 111;
                int price = app.Get<CardDataProvider>().GetCardData(lacked).CraftingBuy;
                // Giving exactly the card's price makes sure the player can afford one copy.
                var inventory = SyncInventory(app, price);
                int sparks = inventory.Sparks;
                Assert.False(inventory.Cards.ContainsKey(lacked) && inventory.Cards[lacked] > 0);

                var overlay = Inspect(app, lacked);
                Assert.True(overlay.BuyButton.interactable);
                RunningApp.Tap(overlay.BuyButton.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                // The balance drops at once, and the inventory changes only when the dismissing
                // tap commits.
                Assert.Equal((sparks - price).ToString(), overlay.SparkBalance.text);
                Assert.False(overlay.BuyButton.interactable);
                TapCardAndWaitForDismiss(overlay);
                inventory = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
                Assert.Equal(1, inventory.Cards[lacked]);
                Assert.Equal(sparks - price, inventory.Sparks);
            }
        }

        [Fact]
        public void A_recycling_the_server_refuses_shows_the_crafting_error_whose_button_restores_the_inspection()
        {
            using (var app = new RunningApp())
            {
                // The new player's cards have not been synced, so the server holds no copy to recycle.
                var inventory = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
                int owned = inventory.Cards[101];
                int sparks = inventory.Sparks;
                var overlay = Inspect(app, 101);
                RunningApp.Tap(overlay.SellButton.gameObject);
                RunningApp.RunFramesUntil(() => false, 1);
                // This tap commits the recycling, and the server refuses it.
                TapCard(overlay);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<GenericErrorMessageBoxView>() != null, 10), "the crafting error is shown");
                RunningApp.RunFramesUntil(() => false, 1);
                RunningApp.Tap(Object.FindObjectOfType<GenericErrorMessageBoxView>().transform.Find("Button").gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<GenericErrorMessageBoxView>() == null, 10), "the error's button hides it");
                RunningApp.RunFramesUntil(() => false, 1);
                var panel = Object.FindObjectsOfType<CardInspectionPanelView>().Single(p => p.InspectedCardId == 101);
                // After the error, the count, the balance and the inventory all show the state
                // from before the recycling.
                Assert.Equal("x" + owned, panel.CardCountLabel.text);
                Assert.Equal(sparks.ToString(), overlay.SparkBalance.text);
                Assert.Equal(owned, app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards[101]);
            }
        }
    }
}
