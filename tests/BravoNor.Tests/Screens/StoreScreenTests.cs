using System.IO;
using System.Linq;
using BravoNor.Common;
using BravoNor.Inventory;
using BravoNor.Purchasing;
using BravoNor.SplashScreen;
using BravoNor.Store;
using BravoNor.Tests.Collection;
using BravoNor.Utilities;
using Xunit;

namespace BravoNor.Tests.Screens
{
    /// <summary>
    /// The store as the player opens it, its offers from the store's ad placement that the stand-in
    /// server serves (Content/Ads.json) priced from the shipped catalog; a purchase the player cannot
    /// pay for in gems opens the gem store over it.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class StoreScreenTests
    {
        /// <summary>
        /// The ads client keeps its configuration (the server) for the process, as an engine's
        /// player runs one app; this test's app starts with none, as in a process of its own.
        /// </summary>
        internal sealed class FreshDraper : LanroNix.Draper
        {
            public static void Clear()
            {
                Base = null;
            }
        }

        internal static string AdsFile()
        {
            return Path.Combine(RunningApp.RepositoryRoot(), "stubs", "GameServer", "Content", "Ads.json");
        }

        internal static SingleSkuStoreOfferView Offer(RunningApp app, string automationId)
        {
            PersistentStoreView store = app.Find<PersistentStoreView>();
            return store == null ? null : store.GetComponentsInChildren<SingleSkuStoreOfferView>()
                .FirstOrDefault(offer => offer.GetComponent<AutomationFindable>().AutomationId == automationId);
        }

        [Fact]
        public void A_cash_purchase_from_the_store_is_answered_unpaid_in_a_message_box()
        {
            FreshDraper.Clear();
            using (var app = new RunningApp(AppStartStage.InitScreenHidden, "--ads", AdsFile()))
            {
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                app.Get<ShowStoreSignal>().Dispatch(StoreTab.Gems);
                SingleSkuStoreOfferView offer = null;
                // The gems offer by its sku on the player's store (the Windows player's "cheat." ids).
                Assert.True(RunningApp.RunFramesUntil(() => (offer = Offer(app, "StoreOfferGem_cheat.gems_small")) != null), "the gems tab shows the offer");
                RunningApp.RunFramesUntil(() => false, 1);

                Assert.Equal("$1.99", offer.Price.text);
                int gems = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().GetTotalGems();
                RunningApp.Tap(offer.BuyButton.gameObject);
                GenericMessageBoxView box = null;
                bool boxed = RunningApp.RunFramesUntil(() => (box = app.Find<GenericMessageBoxView>()) != null && !string.IsNullOrEmpty(box.MessageText.text));
                Assert.True(boxed, "a message box answers the purchase");
                // The SDK stand-in answers unpaid: not charged, the purchase failed, no gems added.
                Assert.Equal("GenericMessageBox_" + PurchaseRequestResult.PlatformPurchaseErrorNotCharged, box.GetComponent<AutomationFindable>().AutomationId);
                Assert.Equal(app.Get<LocalizationMapper>().TranslateString(StringKeys.PURCHASE_ERROR_FAIL), box.MessageText.text);
                Assert.Equal(gems, app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().GetTotalGems());
            }
        }

        [Fact]
        public void A_first_eligible_chain_whose_nested_chain_has_no_eligible_offer_shows_its_next_offer()
        {
            FreshDraper.Clear();
            // The gems slot's chain: first a chain of one offer for a hero the player lacks, then
            // the large gems pack (a packs offer first, where the app splices its tutorial offer).
            string ads = Path.GetTempFileName();
            File.WriteAllText(ads, "{\"persistentStore\": [{\"packs\": [{\"type\": \"sku\", \"skuId\": \"zombies_pack_gems\"}], \"gems\": [{\"type\": \"firstEligible\", \"offers\": ["
                + "{\"type\": \"firstEligible\", \"offers\": [{\"type\": \"sku\", \"skuId\": \"gems_small\", \"heroRequired\": \"NoSuchHero\"}]},"
                + "{\"type\": \"sku\", \"skuId\": \"gems_large\"}]}]}]}");
            using (var app = new RunningApp(AppStartStage.InitScreenHidden, "--ads", ads))
            {
                File.Delete(ads);
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                app.Get<ShowStoreSignal>().Dispatch(StoreTab.Gems);
                Assert.True(RunningApp.RunFramesUntil(() => Offer(app, "StoreOfferGem_cheat.gems_large") != null), "the gems tab shows the chain's next offer");
            }
        }

        [Fact]
        public void A_gems_pack_without_the_gems_shows_the_gem_store()
        {
            FreshDraper.Clear();
            using (var app = new RunningApp(AppStartStage.InitScreenHidden, "--ads", AdsFile()))
            {
                Assert.True(RunningApp.RunFramesUntil(() => app.Find<PrologueNarrativeView>() != null), "the prologue is shown");
                Assert.True(app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().GetTotalGems() < 100);
                app.Get<ShowStoreSignal>().Dispatch(StoreTab.Packs);
                SingleSkuStoreOfferView offer = null;
                Assert.True(RunningApp.RunFramesUntil(() => (offer = Offer(app, "StoreOfferPack_cheat.zombies_pack_gems")) != null), "the packs tab shows the pack");
                RunningApp.RunFramesUntil(() => false, 1);

                RunningApp.Tap(offer.BuyButton.gameObject);
                OutOfCurrencyStoreView gemStore = null;
                Assert.True(RunningApp.RunFramesUntil(() => (gemStore = app.Find<OutOfCurrencyStoreView>()) != null && gemStore.GemsContent.childCount > 0), "the gem store offers gems");
                Assert.StartsWith("StoreOfferGem_cheat.gems_", gemStore.GemsContent.GetChild(0).GetComponent<AutomationFindable>().AutomationId);
                Assert.Equal("zombies_pack_gems", gemStore.AttemptedSku.Id);
                Assert.Equal("OutOfCurrencyStore", app.Get<ScreenLoader>().GetTopScreen().Name);
            }
        }
    }
}
