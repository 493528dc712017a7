/*
 * Gathers store offers for an automation request through a chain of callbacks. StartGetProducts
 * records the request and controller and asks StoreOffersService for offers.
 * HandleStoreOffersReady turns each offer into an AutomationOfferInfo and requests the catalog.
 * HandleCatalogReady adds quantity, currency and cost per SKU, then reports "Pass" to the
 * controller. HandleRequest packages the collected offers into a JSON-ready dictionary and clears
 * them; that list is static, so all instances share it.
 */
using System;
using System.Collections.Generic;
using BravoNor.Store;
using strange.extensions.injector.api;

namespace BravoNor.AutomationServer
{
	public class AutomationGetOffersRequestHandler
	{
		private readonly IInjectionBinder InjectionBinder;
        /// <summary>
        /// Kept so the callbacks, which receive only offer or catalog data, can report back on the
        /// original request.
        /// </summary>
        private AutomationServerController Controller;
        private AutomationGetOffersRequest Request;
        /// <summary>
        /// Shared by all handler instances. It is null after a failure or after HandleRequest has
        /// taken it.
        /// </summary>
        private static List<AutomationOfferInfo> Offers;

		public AutomationGetOffersRequestHandler (IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
		}

		public void StartGetProducts (AutomationGetOffersRequest request, AutomationServerController controller)
		{
			Controller = controller;
			Request = request;
			// A fresh list for each run, replacing any list an earlier run left behind.
			Offers = new List<AutomationOfferInfo>();

			if (InjectionBinder != null)
			{
				try
				{
					// Loading is started before HandleStoreOffersReady is registered to receive
					// the offers.
					InjectionBinder.GetInstance<StoreOffersService>().LoadPersistentStoreOffersAsync();
                    InjectionBinder.GetInstance<StoreOffersService>().WhenOffersAreAvailable(HandleStoreOffersReady);
				}
				catch (Exception exception)
				{
					// A failure here reports straight to the controller, and the chain stops
					// before the catalog step.
					controller.HandleRequest(request,"Fail","Unable to get store offers " + exception.Message);
					Offers = null;
				}
			}
			else
			{
				controller.HandleRequest(request,"Fail","No Injection InjectionBinder");
				Offers = null;
			}
		}

		public void HandleStoreOffersReady(StoreOffers storeOffers)
		{
			// Each offer becomes one entry whose ProductType is its placement key. The type tests
			// are exact, so subclasses and other offer classes are still added with only
			// ProductType set.
			foreach(string placement in storeOffers.OffersByPlacement.Keys)
			{
				IList<StoreOffer> offers = storeOffers.OffersByPlacement[placement];
				foreach(StoreOffer offer in offers)
				{
					AutomationOfferInfo automationOfferInfo = new AutomationOfferInfo();
					automationOfferInfo.ProductType = placement;
					if(offer.GetType() == typeof(SingleSkuStoreOfferData))
					{
						SingleSkuStoreOfferData singleOffer = (SingleSkuStoreOfferData)offer;
						automationOfferInfo.Sku1Id = singleOffer.SkuId;
						automationOfferInfo.Description = singleOffer.Description;
						automationOfferInfo.Header = singleOffer.Heading;

						// no second sku in the offer
						automationOfferInfo.Sku2Id = string.Empty;
						automationOfferInfo.Sku2Cost = 0;
						automationOfferInfo.Sku2Currency = string.Empty;
                    }
                    else if(offer.GetType() == typeof(PackStoreComboOfferData))
                    {
                        PackStoreComboOfferData comboOffer = (PackStoreComboOfferData)offer;
                        automationOfferInfo.Sku1Id = comboOffer.SkuId;
                        automationOfferInfo.Description = comboOffer.Description;
                        automationOfferInfo.Header = comboOffer.Heading;
                        // A combo offer's second SKU id is taken here, and its cost and currency
                        // are left for HandleCatalogReady to fill.
                        automationOfferInfo.Sku2Id = comboOffer.Sku2Id;
                    }
					Offers.Add(automationOfferInfo);
				}
			}

			if (InjectionBinder != null)
			{
				try
				{
                    // Only the catalog callback enriches offers with prices and finishes the
                    // chain.
                    InjectionBinder.GetInstance<ValidationAndParsing.CatalogService>().GetCatalog(HandleCatalogReady);
				}
				catch (Exception exception)
				{
					// Offers is cleared before the failure is reported, so no partial offer list
					// survives into a later response.
					Offers = null;
					Controller.HandleRequest(Request,"Fail","Unable to get catalog service " + exception.Message);
				}
			}
		}

		/// <summary>
		/// The success flag is not read: a null catalog skips enrichment and still reports Pass
		/// with offers holding only store data. A SKU missing from the catalog, or with null
		/// FulfillmentItems, keeps its earlier quantity, currency and cost.
		/// </summary>
		public void HandleCatalogReady(bool success, ValidationAndParsing.Catalog catalog)
		{

			if(catalog != null)
			{
				foreach(AutomationOfferInfo offerInfo in Offers)
				{
					if(!string.IsNullOrEmpty(offerInfo.Sku1Id))
					{
						ValidationAndParsing.Sku sku1 = catalog.GetSkuFromPlatformIdentifier(offerInfo.Sku1Id);
						if (sku1 != null && sku1.FulfillmentItems != null)
						{
							// Quantity is the sum over all fulfillment items: items of 100 and 20
							// give 120. An empty item list gives 0 but still copies currency and
							// cost.
							int totalQuantity = 0;
							foreach (ValidationAndParsing.FulfillmentItem item in sku1.FulfillmentItems)
							{
								totalQuantity += item.Quantity;
							}
							offerInfo.Sku1Quantity = totalQuantity;
							offerInfo.Sku1Currency = sku1.Currency;
							offerInfo.Sku1Cost = sku1.Cost;
						}
					}

					// Runs only for offers with a non-empty second SKU id, which single-SKU offers
					// never have because they were given an empty one.
					if(!string.IsNullOrEmpty(offerInfo.Sku2Id))
					{
						ValidationAndParsing.Sku sku2 = catalog.GetSkuFromPlatformIdentifier(offerInfo.Sku2Id);
						if (sku2 != null && sku2.FulfillmentItems != null)
						{
							int totalQuantity = 0;
							foreach (ValidationAndParsing.FulfillmentItem item in sku2.FulfillmentItems)
							{
								totalQuantity += item.Quantity;
							}
							offerInfo.Sku2Quantity = totalQuantity;
							offerInfo.Sku2Currency = sku2.Currency;
							offerInfo.Sku2Cost = sku2.Cost;
						}
					}
				}
			}
			Controller.HandleRequest(Request, "Pass", string.Empty);
		}

        /// <summary>
        /// Packages whatever Offers holds, possibly null after a failure, under the given result
        /// and message. It then clears the static list so the next request starts without stale
        /// data.
        /// </summary>
        public IDictionary<string, object> HandleRequest(AutomationGetOffersRequest request, string result="Pass", string resultMessage = "")
		{
			AutomationetOffersResponseContainer responseMessage = new AutomationetOffersResponseContainer(new AutomationGetOffersResponse());
            responseMessage.ResponseMessage.Result = result;
            responseMessage.ResponseMessage.ResultMessage = resultMessage;
			responseMessage.ResponseMessage.Offers = Offers;
			Offers = null;
            return ConvertResponse(responseMessage);
		}
		
        private IDictionary<string, object> ConvertResponse(AutomationetOffersResponseContainer responseMessage)
		{
			IDictionary<string, object> responseMessageAsDictionary = null;
			if(responseMessage!=null)
			{
				responseMessageAsDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
			}
			return responseMessageAsDictionary;
		}
	}
}
