/*
 * Builds Draper attributes from purchase history, all as strings: a purchase count per catalog
 * product, the days since the last cash purchase, and the total cash spend.
 */
using System;
using System.Collections.Generic;
using BravoNor.Catalog;
using BravoNor.Purchasing;

namespace BravoNor.Draper
{
	public class PurchaseInfoDraperAttributesProvider : DraperAttributesProviderInterface
	{
		private const string PURCHASE_ATTRIBUTE_KEY_PREFIX = "Purch_";

		[Inject] public CatalogHolder CatalogHolder { private get; set; }
		[Inject] public PurchaseInfoProvider PurchaseInfoProvider { private get; set; }

		public virtual Dictionary<string, string> GetAttributes()
		{
			var attributes = new Dictionary<string, string>();
			AddProductPurchaseCountAttributes(attributes);
			AddDaysSinceLastCashPurchase(attributes);
			AddTotalCashSpent(attributes);
			return attributes;
		}

		private void AddProductPurchaseCountAttributes(Dictionary<string, string> attributes)
		{
			ValidationAndParsing.Catalog catalog = CatalogHolder.GetCatalog();
			// Without a catalog no per-product keys are added, but the other attributes are still
			// sent.
			if (catalog == null)
			{
				return;
			}

			IList<ValidationAndParsing.Product> catalogProducts = catalog.GetProducts();
			foreach (ValidationAndParsing.Product product in catalogProducts)
			{
				string productId = product.Id;
				string key = PURCHASE_ATTRIBUTE_KEY_PREFIX + productId;
				string value = PurchaseInfoProvider.PurchaseCountForProduct(productId).ToString();

				// Two products with the same Id would make Add throw.
				attributes.Add(key, value);
			}
		}

		private void AddDaysSinceLastCashPurchase(Dictionary<string, string> attributes)
		{
			string value;
			DateTime? lastPurchaseDateTime = PurchaseInfoProvider.GetLastCashPurchaseDateTime();
			if (lastPurchaseDateTime.HasValue)
			{
				// Whole days, truncated, plus one. A purchase 36 hours ago gives 1.5, then 1, then
				// 2; one an hour ago gives 1, so "0" below means no cash purchase.
				int totalDays = ((int) (DateTime.UtcNow.Subtract(lastPurchaseDateTime.Value).TotalDays) + 1);
				value = totalDays.ToString();
			}
			else
			{
				value = "0";
			}

			attributes.Add("LstPrchDays", value);
		}

		private void AddTotalCashSpent(Dictionary<string, string> attributes)
		{
			attributes.Add("TotSpent", PurchaseInfoProvider.GetTotalCashSpendInCents().ToString());
		}
	}
}
