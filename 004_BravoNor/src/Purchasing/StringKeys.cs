namespace BravoNor.Purchasing
{
    /// <summary>
    /// Localization keys of the purchase messages; each key is its own name in the strings table.
    /// </summary>
    public static class StringKeys
    {
        public const string BUTTON_OK = "BUTTON_OK";
        public const string PURCHASE_COMPLETED = "PURCHASE_COMPLETED";
        public const string PURCHASE_CANCELED = "PURCHASE_CANCELED";
        public const string PURCHASE_ERROR_RETRY = "PURCHASE_ERROR_RETRY";
        public const string PURCHASE_ERROR_FAIL = "PURCHASE_ERROR_FAIL";
    }
}
