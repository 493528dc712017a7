using System.Collections.Generic;
using System.Linq;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.PackOpening;
using BravoNor.Purchasing;
using BravoNor.SplashScreen;
using BravoNor.Store;
using BravoNor.Tests.Collection;
using Xunit;

namespace BravoNor.Tests.Screens
{
    /// <summary>
    /// A pack bought in the store with gems opens in the pack opening overlay: the pack is tapped
    /// open, each card is tapped to reveal it, and the rewards are collected.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class PackOpeningScreenTests
    {
        [Fact]
        public void A_pack_bought_with_gems_opens_card_by_card_and_its_cards_are_in_the_collection()
        {
            // Cleared before the app starts, so it begins with no earlier test's state.
            StoreScreenTests.FreshDraper.Clear();
            using (var app = new RunningApp(AppStartStage.InitScreenHidden, "--ads", StoreScreenTests.AdsFile()))
            {
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                // 100 earned gems reach the server with the next inventory sync.
                app.Get<PlayerInventoryDeltaHolder>().GetLocalPlayerInventory().GemsEarned += 100;
                Assert.True(app.Sync<SyncPlayerInventorySignal>(SyncLevelRequired.AlwaysTry) == true, "the gems are synced");

                app.Get<ShowStoreSignal>().Dispatch(StoreTab.Packs);
                SingleSkuStoreOfferView offer = null;
                Assert.True(RunningApp.RunFramesUntil(() => (offer = StoreScreenTests.Offer(app, "StoreOfferPack_cheat.plants_pack_gems")) != null), "the packs tab shows the pack");
                // The condition never holds, so this just lets one more frame run before the tap.
                RunningApp.RunFramesUntil(() => false, 1);
                RunningApp.Tap(offer.BuyButton.gameObject);
                GenericMessageBoxView box = null;
                // Waits for the message text too, not only for the box, so the result is known
                // before its id is read.
                Assert.True(RunningApp.RunFramesUntil(() => (box = app.Find<GenericMessageBoxView>()) != null && !string.IsNullOrEmpty(box.MessageText.text)), "the purchase is answered");
                // The automation id carries the purchase result, so this proves the purchase
                // succeeded.
                Assert.Equal("GenericMessageBox_" + PurchaseRequestResult.Success, box.GetComponent<AutomationFindable>().AutomationId);
                RunningApp.Tap(box.Button);

                // The sync after the purchase brings the pack; the overlay shows it with its three cards.
                PackOpeningPanelView panel = null;
                Assert.True(RunningApp.RunFramesUntil(() => (panel = app.Find<PackOpeningPanelView>()) != null), "the pack opening shows the pack");
                // Single fails unless exactly one pack is waiting to be opened.
                UnopenedBoosterPack pack = app.Get<UnopenedPacksService>().GetPacksToOpen().Single();
                Assert.Equal("PlantsPack", pack.PackTypeId);
                CardInspectionPanelView[] cards = null;
                // Waits until all three cards are present and each has its card attached, so the
                // taps below land on loaded cards.
                Assert.True(RunningApp.RunFramesUntil(() => (cards = panel.GetComponentsInChildren<CardInspectionPanelView>()).Length == 3 && cards.All(c => c.GetAttachedCard() != null)), "the pack's cards are loaded");
                RunningApp.RunFramesUntil(() => false, 1);

                RunningApp.Tap(panel.PackAttachPoint);
                // The three reward views are taken before the pack is opened, so their reveal
                // state can be polled afterwards.
                var rewards = new[] { PackOpeningPanelView.RewardLocation.Top, PackOpeningPanelView.RewardLocation.Left, PackOpeningPanelView.RewardLocation.Right }
                    .Select(panel.GetRewardView).ToArray();
                bool opened = false;
                panel.PackOpenedSignal.AddOnce(() => opened = true);
                Assert.True(RunningApp.RunFramesUntil(() => opened), "the tapped pack breaks apart");
                RunningApp.RunFramesUntil(() => false, 1);
                foreach (CardInspectionPanelView card in cards)
                {
                    RunningApp.Tap(card.gameObject);
                }
                Assert.True(RunningApp.RunFramesUntil(() => rewards.All(r => r.Revealed && r.CanInspect)), "each tapped card is revealed");
                // Both sides are sorted, so only the set of card ids must match, not the order
                // they were revealed in. Content ids are strings and are parsed to compare with
                // the int ids.
                Assert.Equal(pack.Contents.Select(c => int.Parse(c.Id)).OrderBy(id => id), cards.Select(c => c.InspectedCardId).OrderBy(id => id));

                // The Collect button is found by its child name "Collect" under the overlay.
                RunningApp.Tap(app.Find<PackOpeningOverlayView>().transform.Find("Collect").gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<PackOpeningOverlayView>() == null), "the collected pack's overlay closes");
                Assert.Empty(app.Get<UnopenedPacksService>().GetPacksToOpen());
                Dictionary<int, int> collection = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards;
                // Indexing throws if a card is missing from the collection, and a count of zero
                // also fails.
                Assert.All(pack.Contents, card => Assert.True(collection[int.Parse(card.Id)] > 0));
            }
        }
    }
}
