/*
 * Decides whether the player should see the store tutorials and which offer and SKU they feature.
 * A user tag and the purchase count gate each tutorial. The tutorial offer found in the loaded
 * store offers is then resolved through the catalog to a SKU, and that SKU's gem cost is checked
 * against the local player's inventory. A missing piece anywhere in that chain, such as no offers,
 * no catalog, an unknown SKU or no inventory, makes the answer false or null.
 */
using System.Collections.Generic;
using BravoNor.Catalog;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Purchasing;
using ValidationAndParsing;

namespace BravoNor.Store
{
    public class StoreTutorialModel
    {
        [Inject]
        public UserService UserService { private get; set; }
        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject]
        public StoreOffersHolder StoreOffersHolder { private get; set; }
        [Inject]
        public CatalogHolder CatalogHolder { private get; set; }
        [Inject]
        public PurchaseInfoProvider PurchaseInfoProvider { private get; set; }

        public virtual bool ShouldShowLandingScreenStoreTutorial()
        {
            bool showTutorial = ShouldShowTutorial(UserTag.StoreLandingScreenTutorialShown);
            return showTutorial;
        }

        public virtual bool ShouldShowStoreTutorial()
        {
            bool showTutorial = ShouldShowTutorial(UserTag.StoreTutorialShown);
            return showTutorial;
        }
        
        /// <summary>
        /// Unlike ShouldShowStoreTutorial, this skips the gem check and reports only whether the
        /// tag is unset and nothing has been bought.
        /// </summary>
        public virtual bool NeedsToSeeStoreTutorial()
        {
            return NeedsToSeeTutorial(UserTag.StoreTutorialShown);
        }

        public bool ShouldShowTutorial (UserTag tutorialTag) {
            if (!NeedsToSeeTutorial(tutorialTag)) return false;
            bool tutorialAvailabe = PlayerHasEnoughCurrency();
            return tutorialAvailabe;
        }

        private bool NeedsToSeeTutorial(UserTag tutorialFlag)
        {
            // A tag value above zero means the tutorial was already marked as seen; any earlier
            // purchase also rules it out.
            bool localPlayerHasBeenTaggedWithTutorialFlag = UserService.GetTagValue(tutorialFlag) > 0;
            if (localPlayerHasBeenTaggedWithTutorialFlag) return false;
            if (PurchaseInfoProvider.GetTotalPurchasesCount() > 0) return false;
            return true;
        }

        private bool PlayerHasEnoughCurrency () {
            Sku sku = GetTutorialSku();
            return sku != null && PlayerCanBuySku(sku);
        }

        private bool PlayerCanBuySku(Sku sku)
        {
            if (!PlayerInventoryHolder.HasLocalPlayerInventory()) return false;
            PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
          	var playerGemCount = inventory.GetTotalGems();
            var skuCost = sku.Cost;
            // Equal values pass: a 100-gem SKU with 100 gems returns true.
            return skuCost <= playerGemCount;
        }

        public Sku GetTutorialSku () {
            StoreOffer offer = GetTutorialOffer();
            return offer != null ? GetSkuFromOffer(offer) : null;
        }

        private Sku GetSkuFromOffer(StoreOffer offer)
        {
            ValidationAndParsing.Catalog catalog = CatalogHolder.GetCatalog();
            if (catalog == null) return null;
            // The combo check must come first because PackStoreComboOfferData is also a
            // SingleSkuStoreOfferData; in the other order, combos would resolve only their first
            // SKU.
            if (offer is PackStoreComboOfferData) {
                return GetSkuFromComboOffer((PackStoreComboOfferData)offer, catalog);
            }
            if (offer is SingleSkuStoreOfferData) {
                return catalog.GetSku(((SingleSkuStoreOfferData)offer).SkuId);
            }
            return null;
        }

        private static Sku GetSkuFromComboOffer (PackStoreComboOfferData packCombo, ValidationAndParsing.Catalog catalog) {
            Sku sku1 = catalog.GetSku(packCombo.SkuId);
            if (sku1 == null) return null;
            Sku sku2 = catalog.GetSku(packCombo.Sku2Id);
            if (sku2 == null) return null;
            // Picks the cheaper SKU so the gem check uses the lower price; costs 50 and 30 give
            // sku2, and a tie gives sku1.
            return sku1.Cost > sku2.Cost ? sku2 : sku1;
        }

        public StoreOffer GetTutorialOffer () {
          	StoreOffers storeOffers = StoreOffersHolder.GetStoreOffers();
            if (storeOffers != null) {
                // Returns the first offer flagged IsTutorial in the enumeration order of the
                // placements and their lists; null when offers are not loaded or none is flagged.
                foreach (IList<StoreOffer> placementOffers in storeOffers.OffersByPlacement.Values) {
                    foreach (StoreOffer offer in placementOffers) {
                        if (offer.IsTutorial) {
                            return offer;
                        }
                    }
                }
            }

            return null;
        }
    }
}
