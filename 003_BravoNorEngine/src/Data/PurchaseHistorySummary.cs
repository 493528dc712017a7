/*
 * Counts purchases per product id and keeps two long cash figures. ToString passes a null format,
 * so the dictionary prints in the helper's default key='value' layout.
 */
using BravoNor.Engine.Utilities;
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
	public class PurchaseHistorySummary
	{
		public Dictionary<string, int> ProductPurchaseCounts = new Dictionary<string, int>();
		public long LifetimeCashSpend = 0;
		public long LastCashPurchase = 0;

		public override string ToString()
		{
			return string.Format(
				"ProductPurchaseCounts: {0}, LifetimeCashSpend: {1}, LastCashPurchase: {2}",
				DictionaryUtilities.DictionaryToString( ProductPurchaseCounts, null ),
				LifetimeCashSpend,
				LastCashPurchase
			);
		}
	}
}
