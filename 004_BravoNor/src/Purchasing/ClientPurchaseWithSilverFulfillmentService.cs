/*
 * Fulfills a silver purchase on the client. It fetches the catalog and checks that the sku exists,
 * is priced in "silver" and is affordable, then turns the sku's pack items into unopened booster
 * packs and card grants. Card counts from all packs are gathered into one dictionary and
 * dispatched once, and any pack with fewer than three cards is topped up with silver card ids it
 * does not already hold. Silver is spent only after fulfillment ends without an
 * InvalidOperationException, and outcomes reach the caller as Success, InsufficientFunds or Error.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using ValidationAndParsing;

namespace BravoNor.Purchasing
{
	public partial class ClientPurchaseWithSilverFulfillmentService : PurchaseWithSilverFulfillmentService
	{
		[Inject] public CatalogService CatalogService { private get; set; }
		[Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
		[Inject] public UnopenedPacksService UnopenedPacksService { private get; set; }
		[Inject] public PackDataModel PackDataModel { private get; set; }
		[Inject] public CardDataProvider CardDataProvider { private get; set; }
		[Inject] public SilverCardsInfoProvider SilverCardsInfoProvider { private get; set; }
		[Inject] public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }
		[Inject] public SpendSilverInLocalPlayerInventorySignal SpendSilverInLocalPlayerInventorySignal { private get; set; }
		[Inject] public ChannelLogger ChannelLogger { private get;  set; }

		public void RequestPurchaseWithSilverFulfillment(CommitPurchaseWithSilverRequest request, Action<PurchaseFulfillmentServiceResults> onCompletion)
		{
			// The lambda captures the request and the callback, because GetCatalog only hands back
			// the success flag and the catalog.
			CatalogService.GetCatalog((isSuccess, catalog) => HandleRequestWithCatalog(isSuccess,catalog,request, onCompletion));
		}

		/// <summary>
		/// Grants the sku's packs and spends its silver cost, only when the catalog loaded, the sku
		/// is sold for silver and the player holds enough of it.
		/// </summary>
		private void HandleRequestWithCatalog(bool isSuccess, ValidationAndParsing.Catalog catalog, CommitPurchaseWithSilverRequest request, Action<PurchaseFulfillmentServiceResults> onCompletion)
		{
			// A failed load, a null catalog and an unknown sku id all end up as a null sku, so one
			// check below covers all three.
			Sku sku = isSuccess && catalog != null ? catalog.GetSkuFromPlatformIdentifier(request.SkuId) : null;
			if (sku == null || sku.Currency != "silver")
			{
				ChannelLogger.LogError("MTX", string.Format("Cannot fulfill silver purchase of sku: {0}", request.SkuId));
				onCompletion(PurchaseFulfillmentServiceResults.Error);
				return;
			}
			// Example: a cost of 500 with 450 available silver reports InsufficientFunds and
			// grants nothing.
			if (PlayerInventoryHolder.GetLocalPlayerInventory().GetAvailableSilver() < sku.Cost)
			{
				onCompletion(PurchaseFulfillmentServiceResults.InsufficientFunds);
				return;
			}
			// The shown fulfillment steps throw before any packs or cards are handed out, so a
			// caught exception reports Error without spending silver.
			try
			{
				FulfillSku(sku);
			}
			catch (InvalidOperationException exception)
			{
				ChannelLogger.LogError("MTX", exception.Message);
				onCompletion(PurchaseFulfillmentServiceResults.Error);
				return;
			}
			SpendSilverInLocalPlayerInventorySignal.Dispatch(sku.Cost);
			onCompletion(PurchaseFulfillmentServiceResults.Success);
		}

		private void FulfillSku(Sku sku)
		{
			var packsToGrant = new List<string>();
			// Every item must be a non-null pack; a single bad item aborts the whole sku before
			// any pack is generated.
			foreach (var fulfillmentItem in sku.FulfillmentItems)
			{
				if (null == fulfillmentItem)
				{
					throw new InvalidOperationException(string.Format("Cannot fulfill null fulfillment item. Sku: {0}", sku.Id));
				}
				if (fulfillmentItem.FulfillmentType != "pack")
				{
					throw new InvalidOperationException(string.Format("Cannot fulfill silver purchase with anything but a pack. Sku: {0}, FulfillmentType: {1}", sku.Id, fulfillmentItem.FulfillmentType));
				}
				packsToGrant.Add(fulfillmentItem.PackId);
			}

			FulfillPacks(packsToGrant);
		}

		private void FulfillPacks(IList<string> packsToGrant)
		{
			// Pack generation is given a clone of the local inventory rather than the live object.
			var clonedPlayerInventory = PlayerInventoryHolder.GetLocalPlayerInventory().Clone();
			var packs = PackDataModel.GenerateUnopenedBoosterPacks(packsToGrant, clonedPlayerInventory);
			var cardCounts = new Dictionary<int, int>();
			foreach (var pack in packs)
			{
				// Null or empty-content packs are skipped here but are still passed, with the rest
				// of the list, to AddLocalUnopenedPacks.
				if (null == pack || null == pack.Contents)
				{
					continue;
				}
				AddCardCountsForPack(pack, cardCounts);
				FixupPackIfShort(pack);
			}

			UnopenedPacksService.AddLocalUnopenedPacks(packs);
			AddCardsToLocalPlayerInventorySignal.Dispatch(cardCounts);
		}

		private void AddCardCountsForPack(UnopenedBoosterPack pack, IDictionary<int, int> cardCounts)
		{
			foreach (var content in pack.Contents)
			{
				AddCardCountForContent(pack.PackTypeId, cardCounts, content);
			}
		}

		private void AddCardCountForContent(string packTypeId, IDictionary<int, int> cardCounts, BoosterPackContents content)
		{
			if (content.IsHero)
			{
				ChannelLogger.LogError("MTX", string.Format("Found hero: {0} in pack: {1} purchased with silver - not adding to inventory", content.Id, packTypeId));
				return;
			}

			// Example: contents "12", "12" and "7" leave cardCounts as {12: 2, 7: 1}. TryGetValue
			// leaves numCards at 0 for a new id, so the increment starts it at 1.
			int cardId;
			if (int.TryParse(content.Id, out cardId))
			{
				// Log Card validation errors, but don't prevent code from running.
				LogIfNotSilverCard(cardId, packTypeId);
				int numCards;
				cardCounts.TryGetValue(cardId, out numCards);
				cardCounts[cardId] = ++numCards;
			}
			else
			{
				ChannelLogger.LogError("MTX", string.Format("Cannot add card inventory for cardId that is not an int: {0} from packTypeId:{1}", content.Id, packTypeId));
			}
		}

		private void LogIfNotSilverCard(int cardId, string packType)
		{
			var cardData = CardDataProvider.GetCardData(cardId);
			if (cardData != null && cardData.Set != "Silver")
			{
				ChannelLogger.LogError("MTX", string.Format("Pack of type: {0} purchased with silver contains card with id {1} that is not in the silver set", packType, cardId));
			}
		}

		private void FixupPackIfShort(UnopenedBoosterPack pack)
		{
			// Packs are topped up to exactly three cards; for example, a pack holding one card
			// gets two ids added.
			if (pack.Contents.Count >= 3)
			{
				return;
			}

			var numCardsShort = 3 - pack.Contents.Count;
			ChannelLogger.LogDebug("MTX", string.Format("Fixing up pack that is short {0} cards.", numCardsShort));
			var allSilverCardIds = SilverCardsInfoProvider.GetAllSilverCardIds();
			for (var i = 0; i < numCardsShort; i++)
			{
				pack.Contents.Add(new BoosterPackContents()
				{
					Id = GetNonDuplicateCardId(pack.Contents, allSilverCardIds)
				});
			}
		}

		private string GetNonDuplicateCardId(List<BoosterPackContents> existingContent, HashSet<int> allSilverCardIds)
		{
			// Each call removes every id already in the pack, including ids added by earlier
			// calls, so the fillers never repeat. It returns the first remaining id in set
			// enumeration order and throws when none are left.
			foreach (var item in existingContent)
			{
				allSilverCardIds.Remove(int.Parse(item.Id));
			}

			foreach (var item in allSilverCardIds)
			{
				return item.ToString();
			}

			throw new System.InvalidOperationException("Unable to find a non-duplicate card to supplement a silver pack");
		}
	}
}
