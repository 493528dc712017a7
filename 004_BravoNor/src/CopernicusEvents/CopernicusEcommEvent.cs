namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Data for one Ecomm metric: a purchase of a SKU, its result and where it was made.
    /// </summary>
    public class CopernicusEcommEvent
    {
        public int LifetimeGames;
        public int PvPElo;
        public int PvEElo;
        public string Sku;
        public string Type;
        public int DollarAmount;
        public string TransactionID;
        public int TransactionResult;
        public string WherePurchasedFrom;
        public string LastNodePlayed;
    }
}
