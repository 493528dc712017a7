/*
 * Builds the store's offer list for each placement and hands it to listeners. A load chains three
 * callbacks: targeted offers, then the catalog, then platform store data for the platform
 * identifiers of every cash SKU the offers use. Each targeted offer is then turned into a display
 * StoreOffer with prices, names, adornments and promotion data, and filtered by expiry, purchase
 * limits and hero ownership. The result is cached in StoreOffersHolder and delivered through
 * OnOffersLoadedSignal and through the one-shot actions queued by WhenOffersAreAvailable. Once the
 * holder returns offers, later requests are answered from it without a new load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static NimbleBridge_Network;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Purchasing;
using BravoNor.Utilities;
using ValidationAndParsing;

namespace BravoNor.Store
{
    using Catalog = ValidationAndParsing.Catalog;

    public class UnityStoreOffersService : StoreOffersService
    {
        /// <summary>
        /// Rich-text sprite prefixes placed before gem and silver prices; cash prices come already
        /// formatted from platform store data instead.
        /// </summary>
        private const string GEMS_COST_FORMAT = "<sprite=0> ";
        private const string SILVER_COST_FORMAT = "<sprite=122> ";
        /// <summary>
        /// Compared against Sku.Currency; only "cash" SKUs are looked up in platform store data,
        /// and any currency other than these three throws while pricing.
        /// </summary>
        public const string CURRENCY_CASH = "cash";
        public const string CURRENCY_GEMS = "gems";
        public const string CURRENCY_SILVER = "silver";

        /// <summary>
        /// Callbacks waiting for offers; NotifyListenersOffersLoaded invokes each once and then
        /// empties the list.
        /// </summary>
        private readonly IList<Action<StoreOffers>> OffersAreLoadedActions = new List<Action<StoreOffers>>();
        /// <summary>
        /// Stops LoadOffers from starting a second request chain; set before GetOffers and cleared
        /// in the finally block of its callback.
        /// </summary>
        private bool LoadingOffers;

        [Inject] public OnOffersLoadedSignal OnOffersLoadedSignal { private get; set; }
        [Inject] public OnOffersNotAvailableSignal OnOffersNotAvailableSignal { private get; set; }
        [Inject] public TargetedOffersService TargetedOffersService { private get; set; }
        [Inject] public CatalogService CatalogService { private get; set; }
        [Inject] public PlatformStoreService PlatformStoreService { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        [Inject] public PurchasingPlatformProvider PurchasingPlatformProvider { private get; set; }
        [Inject] public StoreOffersHolder StoreOffersHolder { private get; set; }
        [Inject] public PurchaseInfoProvider PurchaseInfoProvider { private get; set; }
        [Inject] public UserService UserService { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public DateTimeFactory DateTimeFactory { private get; set; }
        [Inject] public StringFormatter StringFormatter { private get; set; }
        [Inject] public NimbleNetwork NimbleNetwork { private get; set; }

        /// <summary>
        /// When the holder already has offers they are delivered at once; otherwise a load starts
        /// and its result reaches listeners through NotifyListenersOffersLoaded.
        /// </summary>
        public void LoadPersistentStoreOffersAsync()
        {
            StoreOffers cachedOffers = StoreOffersHolder.GetStoreOffers();
            if (cachedOffers != null)
            {
                NotifyListenersOffersLoaded(cachedOffers);
                return;
            }

            LoadOffers();
        }

        private void LoadOffers()
        {
            // A call made while a load is running returns without queuing anything; its caller
            // sees the result only through the signal or queued actions.
            if (LoadingOffers)
            {
                return;
            }

            LoadingOffers = true;

            // A failure in the targeted offers or catalog step dispatches
            // OnOffersNotAvailableSignal and caches nothing, so a later call starts a fresh load.
            TargetedOffersService.GetOffers((success, targetedOffers) =>
            {
                try
                {
                    if (!success)
                    {
                        Logger.LogWarning(LogChannels.MTX, "[UnityStoreOffersService] TargetedOffersService.GetOffers failed");
                        OnOffersNotAvailableSignal.Dispatch();
                        return;
                    }

                    CatalogService.GetCatalog((catalogSuccess, catalog) =>
                    {
                        if (!catalogSuccess)
                        {
                            Logger.LogWarning(LogChannels.MTX, "[UnityStoreOffersService] GetCatalog failed");
                            OnOffersNotAvailableSignal.Dispatch();
                            return;
                        }

                        var platformIdentifiers = GetAllPlatformIdentifiersForOffers(targetedOffers, catalog);
                        // A failed platform call is only logged and offers are still built;
                        // cash-priced offers whose store data is missing then throw in
                        // CashPriceForSku and are left out, while gem and silver offers remain.
                        PlatformStoreService.StoreDataForSkus(platformIdentifiers, (platformSuccess, storeDataDictionary) =>
                        {
                            if (!platformSuccess)
                            {
                                Logger.LogWarning(LogChannels.MTX, "[UnityStoreOffersService] PlatformStoreService.StoreDataForSkus call failed!");
                            }

                            var storeOffers = new StoreOffers();
                            foreach (var targetedOffer in targetedOffers)
                            {
                                // Each placement key gets its own list; Add throws if the same key
                                // appears twice.
                                storeOffers.OffersByPlacement.Add(targetedOffer.Key, StoreOffersFromTargetedOffers(targetedOffer.Value, catalog, storeDataDictionary));
                            }

                            // Caching here makes later LoadPersistentStoreOffersAsync and
                            // WhenOffersAreAvailable calls return these offers directly.
                            StoreOffersHolder.SetStoreOffers(storeOffers);
                            NotifyListenersOffersLoaded(storeOffers);
                        });
                    });
                }
                finally
                {
                    // Cleared when the GetOffers callback body returns, including after the early
                    // return on failure.
                    LoadingOffers = false;
                }
            });
        }

        /// <summary>
        /// Signal subscribers are notified first, then the queued actions; clearing afterwards
        /// means each queued action runs only once.
        /// </summary>
        private void NotifyListenersOffersLoaded(StoreOffers storeOffers)
        {
            OnOffersLoadedSignal.Dispatch(storeOffers);

            for (int i = 0; i < OffersAreLoadedActions.Count; ++i)
            {
                OffersAreLoadedActions[i](storeOffers);
            }
            OffersAreLoadedActions.Clear();
        }

        /// <summary>
        /// Gathers platform SKU ids for all placements into one list for StoreDataForSkus; an id
        /// used in several placements is added each time.
        /// </summary>
        private IEnumerable<string> GetAllPlatformIdentifiersForOffers(IEnumerable<KeyValuePair<string, IList<Offer>>> targetedOffers, Catalog catalog)
        {
            var platformIdentifiers = new List<string>();
            foreach (var targetedOffer in targetedOffers)
            {
                AdPlatformIdentifiersForOffers(targetedOffer.Value, catalog, platformIdentifiers);
            }
            return platformIdentifiers;
        }

        private void AdPlatformIdentifiersForOffers(IEnumerable<Offer> offers, Catalog catalog, List<string> platformIdentifiers)
        {
            foreach (var offer in offers)
            {
                AddPlatformIdentifiersForOffer(offer, platformIdentifiers, catalog);
            }
        }

        /// <summary>
        /// Recurses through FirstEligibleOffer chains so every candidate in a chain gets store
        /// data, not only the one later chosen; a ChoiceOffer adds its first two SkuIds.
        /// </summary>
        private void AddPlatformIdentifiersForOffer(Offer offer, ICollection<string> platformIdentifiers, Catalog catalog)
        {
            var skuOffer = offer as SkuOffer;
            if (skuOffer != null)
            {
                TryAddPlatformIdFromSkuId(skuOffer.SkuId, platformIdentifiers, catalog);
            }

            var choiceOffer = offer as ChoiceOffer;
            if (choiceOffer != null)
            {
                TryAddPlatformIdFromSkuId(choiceOffer.SkuIds[0], platformIdentifiers, catalog);
                TryAddPlatformIdFromSkuId(choiceOffer.SkuIds[1], platformIdentifiers, catalog);
            }

            var firstEligibleOffer = offer as FirstEligibleOffer;
            if (firstEligibleOffer != null)
            {
                for (var i = 0; i < firstEligibleOffer.Offers.Count; i++)
                {
                    var offerInChain = firstEligibleOffer.Offers[i];
                    AddPlatformIdentifiersForOffer(offerInChain, platformIdentifiers, catalog);
                }
            }
        }

        /// <summary>
        /// Only cash SKUs with a non-empty identifier for the current purchasing platform are
        /// added; an unknown SKU is skipped here and raises an exception later while the offer is
        /// built.
        /// </summary>
        private void TryAddPlatformIdFromSkuId(string skuId, ICollection<string> platformSkuIds, Catalog catalog)
        {
            var sku = catalog.GetSku(skuId);
            if (sku == null || sku.Currency != CURRENCY_CASH)
            {
                return;
            }

            string platformId;
            sku.PlatformIdentifiers.TryGetValue(PurchasingPlatformProvider.GetPurchasingPlatform(), out platformId);
            if (!string.IsNullOrEmpty(platformId))
            {
                platformSkuIds.Add(platformId);
            }
        }

        /// <summary>
        /// An offer whose build throws is logged and left out, so one bad entry does not empty the
        /// whole placement; promotion expiry is recorded only for offers that are kept.
        /// </summary>
        private IList<StoreOffer> StoreOffersFromTargetedOffers(IEnumerable<Offer> targetedOffers, Catalog catalog, IDictionary<string, StoreData> storeDataDictionary)
        {
            var offers = new List<StoreOffer>();

            foreach (var targetedOffer in targetedOffers)
            {
                try
                {
                    var storeOffer = StoreOfferForTargetedOffer(targetedOffer, catalog, storeDataDictionary);
                    if (storeOffer != null && IsEligibleOffer(storeOffer, catalog))
                    {
                        RecordPromotionExpiration(storeOffer);
                        offers.Add(storeOffer);
                    }
                }
                catch (NoPlatformStoreDataException exception)
                {
                    // this is typically due to a pricing region mismatch between client and store
                    // we should log it by in release builds we shouldn't alert the user unless there is an actual network problem
                    // ...to avoid alerting users regarding incorrectly configured product catalogs
                    if (NimbleNetwork.GetNetworkStatus() == NimbleBridge_Network_Status.STATUS_OK)
                    {
                        Logger.LogError(LogChannels.MTX, exception.ToString());
                    }
                    else
                    {
                        Logger.LogWarning(LogChannels.MTX, exception.ToString());
                    }
                }
                catch (StoreOffersServiceException exception)
                {
                    // Other build failures, such as a missing SKU, an unknown currency or an
                    // unknown adornment type, are logged as errors whatever the network status.
                    Logger.LogError(LogChannels.MTX, exception.ToString());
                }
            }

            return offers;
        }

        /// <summary>
        /// Checks run in order: expiry, purchase limit, then hero ownership; the first false ends
        /// the test.
        /// </summary>
        private bool IsEligibleOffer(StoreOffer storeOffer, Catalog catalog)
        {
            return !IsOfferExpired(storeOffer) && AllowedToPurchaseMore(storeOffer, catalog) && HasRequiredHero(storeOffer);
        }

        /// <summary>
        /// A null offer counts as not expired. The offer's own expiration is checked before the
        /// promotion's; for example with no offer expiration, a promotion ending at 10:00 and now
        /// 10:01, the result is true.
        /// </summary>
        private bool IsOfferExpired(StoreOffer storeOffer)
        {
            if (storeOffer == null)
            {
                return false;
            }

            var now = DateTimeFactory.UtcNow();

            if (storeOffer.Expiration.HasValue && now.CompareTo(storeOffer.Expiration.Value) > 0)
            {
                return true;
            }

            if (storeOffer.Promotion != null)
            {
                return now.CompareTo(storeOffer.Promotion.Expiration) > 0;
            }

            return false;
        }

        /// <summary>
        /// Any one platform SKU past its purchase limit excludes the whole offer; an offer that
        /// reports no SKU ids passes.
        /// </summary>
        private bool AllowedToPurchaseMore(StoreOffer storeOffer, Catalog catalog)
        {
            var skuIds = storeOffer.GetAllPlatformSkuIdsInOffer();
            foreach (var skuId in skuIds)
            {
                if (!AllowedToPurchaseSkusProduct(skuId, catalog))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A negative limit means unlimited. With MaxAllowedPurchaseQuantity 1 and one purchase
        /// already made, 1 &lt; 1 is false and the offer is blocked; a platform id not found in the
        /// catalog also counts as not allowed.
        /// </summary>
        private bool AllowedToPurchaseSkusProduct(string platformSkuId, Catalog catalog)
        {
            var sku = catalog.GetSkuFromPlatformIdentifier(platformSkuId);
            return sku != null && (sku.MaxAllowedPurchaseQuantity < 0 || PurchaseInfoProvider.PurchaseCountForProduct(sku.ProductId) < sku.MaxAllowedPurchaseQuantity);
        }

        /// <summary>
        /// Chooses the builder by runtime type; an unknown type throws so the caller logs it and
        /// skips the offer.
        /// </summary>
        private StoreOffer StoreOfferForTargetedOffer(Offer targetedOffer, Catalog catalog, IDictionary<string, StoreData> storeDataDictionary)
        {
            var skuOffer = targetedOffer as SkuOffer;
            if (skuOffer != null)
            {
                return StoreOfferForSkuOffer(skuOffer, catalog, storeDataDictionary);
            }

            var choiceOffer = targetedOffer as ChoiceOffer;
            if (choiceOffer != null)
            {
                return StoreOfferForChoiceOffer(choiceOffer, catalog, storeDataDictionary);
            }

            var firstEligibleOffer = targetedOffer as FirstEligibleOffer;
            if (firstEligibleOffer != null)
            {
                return StoreOfferForFirstEligibleOffer(firstEligibleOffer, catalog, storeDataDictionary);
            }

            throw new StoreOffersServiceException("Unhandled targeted offer type: " + targetedOffer.GetType());
        }

        /// <summary>
        /// Same cash test used when gathering platform ids, but without requiring an identifier for
        /// the current platform.
        /// </summary>
        public bool SkuRequiresCashPurchasing(string skuId, Catalog catalog)
        {
            var sku = catalog.GetSku(skuId);
            return sku != null && sku.Currency == CURRENCY_CASH;
        }
        private StoreOffer StoreOfferForSkuOffer(SkuOffer skuOffer, Catalog catalog, IDictionary<string, StoreData> storeDataDictionary)
        {
            // SkuId receives the platform identifier from GetSkuIdForPlatform, not the catalog id
            // the targeted offer carries.
            var storeOffer = new SingleSkuStoreOfferData
            {
                Type = "sku",
                SkuId = PlatformIdentifierForSku(skuOffer.SkuId, catalog),
                Description = DescriptionForSku(skuOffer, catalog),
                Price = PriceForSku(skuOffer.SkuId, catalog, storeDataDictionary)
            };
            // Shared properties, including the promotion, are applied after the type-specific
            // fields.
            PopulateCommonStoreOfferProperties(storeOffer, skuOffer);

            return storeOffer;
        }

        /// <summary>
        /// Throws when the SKU is missing from the catalog, and reads the first fulfillment item,
        /// so the SKU needs at least one; a gem item with Quantity 500 yields the description
        /// "500".
        /// </summary>
        private string DescriptionForSku(SkuOffer skuOffer, Catalog catalog)
        {
            var skuFromCatalog = catalog.GetSku(skuOffer.SkuId);
            if (skuFromCatalog == null)
            {
                throw new StoreOffersServiceException("No sku for in catalog for: " + skuOffer.SkuId);
            }

            var fulfillmentItems = skuFromCatalog.FulfillmentItems;

            //gem pack sku with no UI-defined description
            if (fulfillmentItems[0].FulfillmentType == CURRENCY_GEMS)
            {
                return fulfillmentItems[0].Quantity.ToString();
            }

            //everything else
            return skuOffer.Description;
        }

        private string PriceForSku(string skuId, Catalog catalog, IDictionary<string, StoreData> storeDataDictionary)
        {
            var sku = catalog.GetSku(skuId);
            if (sku == null)
            {
                throw new StoreOffersServiceException("No sku in catalog for: " + skuId);
            }

            // For example a gems SKU with Cost 1200 yields GEMS_COST_FORMAT followed by
            // FormatAsStoreNumber("1200").
            switch (sku.Currency)
            {
                case CURRENCY_CASH:
                    return CashPriceForSku(sku, storeDataDictionary);
                case CURRENCY_GEMS:
                    return GemsPriceForSku(sku);
                case CURRENCY_SILVER:
                    return SilverPriceForSku(sku);
                default:
                    throw new StoreOffersServiceException("Invalid currency type: " + sku.Currency);
            }
        }

        /// <summary>
        /// A null dictionary throws NoPlatformStoreDataException, which the placement loop logs
        /// only as a warning when the network is not OK; a missing platform id or missing store
        /// entry throws StoreOffersServiceException, which is always logged as an error.
        /// </summary>
        private string CashPriceForSku(Sku sku, IDictionary<string, StoreData> storeDataDictionary)
        {
            if (storeDataDictionary == null)
            {
                throw new NoPlatformStoreDataException("No platformDataDictionary to get cash prices from");
            }

            string id;
            // TryGetValue leaves id null when the platform has no entry, which the next check
            // turns into an exception.
            sku.PlatformIdentifiers.TryGetValue(PurchasingPlatformProvider.GetPurchasingPlatform(), out id);
            if (id == null)
            {
                throw new StoreOffersServiceException("No platformIdentifier for sku: " + sku.Id + " in platform: " + PurchasingPlatformProvider.GetPurchasingPlatform());
            }

            StoreData storeData;
            storeDataDictionary.TryGetValue(id, out storeData);
            if (storeData == null)
            {
                throw new StoreOffersServiceException("No platform storeData for platformIdentifier: " + id);
            }

            return storeData.PriceWithCurrencyAndFormat;
        }

        private string GemsPriceForSku(Sku sku)
        {
            return GEMS_COST_FORMAT + StringFormatter.FormatAsStoreNumber(sku.Cost.ToString());
        }

        private string SilverPriceForSku(Sku sku)
        {
            return SILVER_COST_FORMAT + StringFormatter.FormatAsStoreNumber(sku.Cost.ToString());
        }

        /// <summary>
        /// Throws for a SKU missing from the catalog so the offer is dropped instead of built
        /// without an id.
        /// </summary>
        private string PlatformIdentifierForSku(string skuId, Catalog catalog)
        {
            var sku = catalog.GetSku(skuId);
            if (sku == null)
            {
                throw new StoreOffersServiceException("Sku not in catalog: " + skuId);
            }
            return sku.GetSkuIdForPlatform(PurchasingPlatformProvider.GetPurchasingPlatform());
        }

        private StoreOffer StoreOfferForChoiceOffer(ChoiceOffer choiceOffer, Catalog catalog, IDictionary<string, StoreData> storeDataDictionary)
        {
            // Expects at least two SkuIds; both SKUs are identified and priced separately, and a
            // failure on either drops the whole choice offer.
            var packStoreComboOffer = new PackStoreComboOfferData
            {
                Type = "choice",
                SkuId = PlatformIdentifierForSku(choiceOffer.SkuIds[0], catalog),
                Sku2Id = PlatformIdentifierForSku(choiceOffer.SkuIds[1], catalog),
                Price = PriceForSku(choiceOffer.SkuIds[0], catalog, storeDataDictionary),
                Sku2Price = PriceForSku(choiceOffer.SkuIds[1], catalog, storeDataDictionary),
                Description = choiceOffer.Description,
                Name = NameForSku(choiceOffer, 0),
                Sku2Name = NameForSku(choiceOffer, 1)
            };
            PopulateCommonStoreOfferProperties(packStoreComboOffer, choiceOffer);

            return packStoreComboOffer;
        }

        /// <summary>
        /// Returns null when SkuNames is null or has no entry at skuIndex; for example Count 1 with
        /// index 1 gives 1 &lt;= 1, so null.
        /// </summary>
        private string NameForSku(ChoiceOffer choiceOffer, int skuIndex)
        {
            return choiceOffer.SkuNames?.Count <= skuIndex ? (string) null : choiceOffer.SkuNames?[skuIndex];
        }

        /// <summary>
        /// Returns the first chain entry that builds and passes IsEligibleOffer, or null when none
        /// does, which the caller treats as no offer; the chosen entry keeps its own display
        /// properties.
        /// </summary>
        private StoreOffer StoreOfferForFirstEligibleOffer(FirstEligibleOffer firstEligibleOffer, Catalog catalog, IDictionary<string, StoreData> storeDataDictionary)
        {
            foreach (var targetedOffer in firstEligibleOffer.Offers)
            {
                StoreOffer storeOffer;
                try
                {
                    storeOffer = StoreOfferForTargetedOffer(targetedOffer, catalog, storeDataDictionary);
                }
                catch (StoreOffersServiceException exception)
                {
                    // A chain entry that fails to build is skipped and the next one is tried.
                    Logger.LogWarning(LogChannels.MTX, exception.ToString());
                    continue;
                }
                // A nested FirstEligibleOffer can return null; that entry is skipped.
                if (storeOffer != null && IsEligibleOffer(storeOffer, catalog))
                {
                    return storeOffer;
                }
            }

            return null;
        }

        /// <summary>
        /// The first time a promotion is shown, its expiration is saved through UserService so
        /// later builds reuse it instead of restarting the duration; setting HasStarted stops
        /// repeated saves for the same Promotion object.
        /// </summary>
        private void RecordPromotionExpiration(StoreOffer storeOffer)
        {
            var promo = storeOffer.Promotion;
            if (promo == null)
            {
                return;
            }

            //we update the expiry to the promo expiry so we can display our offer during the
            storeOffer.Expiration = promo.Expiration;
            // HasStarted is already true when UserService held a stored expiration for this promo
            // id.
            if (promo.HasStarted)
            {
                return;
            }

            UserService.SetPromoExpiration(promo.Id, promo.Expiration);
            UserService.Save();
            promo.HasStarted = true;
        }

        private void PopulateCommonStoreOfferProperties(StoreOffer storeOffer, Offer targetedOffer)
        {
            storeOffer.Heading = targetedOffer.Heading;
            storeOffer.HeadingColor = targetedOffer.HeadingColor;
            storeOffer.BackgroundColor = targetedOffer.BackgroundColor;
            storeOffer.ImageName = targetedOffer.Image;
            storeOffer.SpecialOfferText = targetedOffer.SpecialOfferText;
            storeOffer.Expiration = targetedOffer.Expiration;
            storeOffer.IsTutorial = targetedOffer.IsTutorial;
            storeOffer.HeroRequired = targetedOffer.HeroRequired;
            PopulateImageAdornmentProperties(storeOffer, targetedOffer);

            //this is logic for server controlled promos
            storeOffer.Promotion = StoreOfferPromotionFromOfferPromo(targetedOffer);
        }

        /// <summary>
        /// Example: with no stored expiration, Duration two hours and now 12:00, the expiration is
        /// 14:00 and HasStarted is false; later builds read 14:00 back from UserService. Duration
        /// is cast to TimeSpan, so it must have a value when nothing is stored.
        /// </summary>
        private Promotion StoreOfferPromotionFromOfferPromo(Offer targetedOffer)
        {
            if (targetedOffer.Promo == null)
            {
                return null;
            }

            DateTime promoExpiration;
            var existingPromoExpiration = UserService.GetPromoExpiration(targetedOffer.Promo.Id);
            if (existingPromoExpiration != null)
            {
                promoExpiration = (DateTime) existingPromoExpiration;
            }
            else
            {
                promoExpiration = DateTimeFactory.UtcNow().Add((TimeSpan) targetedOffer.Promo.Duration);
            }

            var localNoteLocKey = targetedOffer.Promo.LocalNoteLocKey;

            var promotion = new Promotion
            {
                Expiration = promoExpiration,
                Id = targetedOffer.Promo.Id,
                HasStarted = existingPromoExpiration != null,
                LocalNoteConfigKey = targetedOffer.Promo.LocalNoteId,
                LocalNoteLocKey = localNoteLocKey
            };
            return promotion;
        }

        /// <summary>
        /// An unknown adornment type throws, which drops the whole offer; a later adornment of the
        /// same type overwrites values set by an earlier one.
        /// </summary>
        private void PopulateImageAdornmentProperties(StoreOffer storeOffer, Offer targetedOffer)
        {
            if (targetedOffer.ImageAdornments == null)
            {
                return;
            }

            foreach (var imageAdornment in targetedOffer.ImageAdornments)
            {
                switch (imageAdornment.Type)
                {
                    case "angledBanner":
                        AddAngledBannerImageAdornment(imageAdornment, storeOffer, targetedOffer);
                        break;
                    case "smallImage":
                        storeOffer.SmallAdornmentText = imageAdornment.Text;
                        break;
                    default:
                        throw new StoreOffersServiceException("Unhandled image adornment type: " + imageAdornment.Type);
                }
            }
        }

        /// <summary>
        /// A null or empty HeroRequired means no hero is needed.
        /// </summary>
        private bool HasRequiredHero(StoreOffer storeOffer)
        {
            return string.IsNullOrEmpty(storeOffer.HeroRequired) || HasHero(storeOffer.HeroRequired);
        }

        private bool HasHero(string heroId)
        {
            return PlayerInventoryUtility.HasHero(heroId, PlayerInventoryHolder.GetLocalPlayerInventory().Heroes);
        }

        /// <summary>
        /// When the offer or its promo has an expiration, the banner shows the expiry and the
        /// adornment's text is not used.
        /// </summary>
        private void AddAngledBannerImageAdornment(ImageAdornment imageAdornment, StoreOffer storeOffer, Offer targetedOffer)
        {
            storeOffer.ShowAngledBanner = true;

            if (targetedOffer.Expiration != null || targetedOffer.Promo != null)
            {
                storeOffer.AngledBannerIsExpiration = true;
            }
            else
            {
                storeOffer.AngledBannerText = imageAdornment.Text;
            }
        }

        /// <summary>
        /// Runs the action at once when offers are cached; otherwise it waits for the next
        /// NotifyListenersOffersLoaded, and this method does not start a load itself.
        /// </summary>
        public void WhenOffersAreAvailable(Action<StoreOffers> action)
        {
            var cachedOffers = StoreOffersHolder.GetStoreOffers();
            if (cachedOffers != null)
            {
                action(cachedOffers);
            }
            else
            {
                OffersAreLoadedActions.Add(action);
            }
        }
    }
}
