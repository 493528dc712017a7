
/*
 * Plain data holder for a store offer with two SKU slots, each with id, quantity, currency and
 * cost; the parameterless constructor lets Activator.CreateInstance build it.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationOfferInfo
    {
        public string Sku1Id;
        public int Sku1Quantity;
        public string Sku1Currency;
        public int Sku1Cost;
        public string Sku2Id;
        public int Sku2Quantity;
        public string Sku2Currency;
        public int Sku2Cost;
        public string ProductType;
        public string Description;
        public string Header;

        public AutomationOfferInfo() { }
    }
}
