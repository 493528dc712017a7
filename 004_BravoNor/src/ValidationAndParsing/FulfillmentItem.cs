namespace ValidationAndParsing
{
    /// <summary>
    /// One thing a SKU grants: a FulfillmentType ("gems", "silver", "pack", ...) and a Quantity;
    /// a pack item also names its PackId.
    /// </summary>
    public class FulfillmentItem
    {
        public string FulfillmentType { get; set; }
        public int Quantity { get; set; }
        public string PackId { get; set; }
    }
}
