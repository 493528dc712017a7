/*
 * Carries one purchase history summary in a readonly field and prints it as {
 * PurchaseHistorySummary = { ... } } for logs.
 */
namespace BravoNor.Engine.Data
{
	public class PlayerInfoSummaryDto
	{
		public readonly PurchaseHistorySummary PurchaseHistorySummary = new PurchaseHistorySummary();

		public override string ToString()
		{
			return string.Format(
				 "{{ PurchaseHistorySummary = {{ {0} }} }}",
				 PurchaseHistorySummary
			);
		}
	}
}
