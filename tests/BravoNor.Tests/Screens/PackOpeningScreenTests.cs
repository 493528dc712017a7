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
        sealed class RecordingSyncRequest : SyncRequest
        {
            public bool? Success;

            public override void OnCompletion(bool success)
            {
                Success = success;
            }
        }

        [Fact]
        public void A_pack_bought_with_gems_opens_card_by_card_and_its_cards_are_in_the_collection()
        {
            StoreScreenTests.FreshDraper.Clear();
            using (var app = new StartedApp("--ads", StoreScreenTests.AdsFile()))
            {
                Assert.True(StartedApp.RunUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                // 100 earned gems reach the server with the next inventory sync.
                app.Get<PlayerInventoryDeltaHolder>().GetLocalPlayerInventory().GemsEarned += 100;
                var sync = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
                app.Get<SyncPlayerInventorySignal>().Dispatch(sync);
                Assert.True(StartedApp.RunUntil(() => sync.Success == true), "the gems are synced");

                app.Get<ShowStoreSignal>().Dispatch(StoreTab.Packs);
                SingleSkuStoreOfferView offer = null;
                Assert.True(StartedApp.RunUntil(() => (offer = StoreScreenTests.Offer(app, "StoreOfferPack_cheat.plants_pack_gems")) != null), "the packs tab shows the pack");
                StartedApp.RunUntil(() => false, 1);
                StartedApp.Click(offer.BuyButton.gameObject);
                GenericMessageBoxView box = null;
                Assert.True(StartedApp.RunUntil(() => (box = app.Find<GenericMessageBoxView>()) != null && !string.IsNullOrEmpty(box.MessageText.text)), "the purchase is answered");
                Assert.Equal("GenericMessageBox_" + PurchaseRequestResult.Success, box.GetComponent<AutomationFindable>().AutomationId);
                StartedApp.Click(box.Button);

                // The sync after the purchase brings the pack; the overlay shows it with its three cards.
                PackOpeningPanelView panel = null;
                Assert.True(StartedApp.RunUntil(() => (panel = app.Find<PackOpeningPanelView>()) != null), "the pack opening shows the pack");
                UnopenedBoosterPack pack = app.Get<UnopenedPacksService>().GetPacksToOpen().Single();
                Assert.Equal("PlantsPack", pack.PackTypeId);
                CardInspectionPanelView[] cards = null;
                Assert.True(StartedApp.RunUntil(() => (cards = panel.GetComponentsInChildren<CardInspectionPanelView>()).Length == 3 && cards.All(c => c.GetAttachedCard() != null)), "the pack's cards are loaded");
                StartedApp.RunUntil(() => false, 1);

                StartedApp.Click(panel.PackAttachPoint);
                var rewards = new[] { PackOpeningPanelView.RewardLocation.Top, PackOpeningPanelView.RewardLocation.Left, PackOpeningPanelView.RewardLocation.Right }
                    .Select(panel.GetRewardView).ToArray();
                bool opened = false;
                panel.PackOpenedSignal.AddOnce(() => opened = true);
                Assert.True(StartedApp.RunUntil(() => opened), "the tapped pack breaks apart");
                StartedApp.RunUntil(() => false, 1);
                foreach (CardInspectionPanelView card in cards)
                {
                    StartedApp.Click(card.gameObject);
                }
                Assert.True(StartedApp.RunUntil(() => rewards.All(r => r.Revealed && r.CanInspect)), "each tapped card is revealed");
                Assert.Equal(pack.Contents.Select(c => int.Parse(c.Id)).OrderBy(id => id), cards.Select(c => c.InspectedCardId).OrderBy(id => id));

                StartedApp.Click(app.Find<PackOpeningOverlayView>().transform.Find("Collect").gameObject);
                Assert.True(StartedApp.RunUntil(() => app.Find<PackOpeningOverlayView>() == null), "the collected pack's overlay closes");
                Assert.Empty(app.Get<UnopenedPacksService>().GetPacksToOpen());
                Dictionary<int, int> collection = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards;
                Assert.All(pack.Contents, card => Assert.True(collection[int.Parse(card.Id)] > 0));
            }
        }
    }
}
