namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Data for one GameCurrency metric: a change of a currency (or of packs, cards, heroes) with
    /// its source and the balances after it.
    /// </summary>
    public class CopernicusGameCurrencyEvent
    {
        public CopernicusGameCurrencyType Type;
        public string SubType;
        public CopernicusGameCurrencySource Source;
        public int Amount;
        public int CurrentBalanceAfterEvent;
        public int TotalGrindGemsBalanceAfterEvent;
        public int TotalPurchasedGemsBalanceAfterEvent;
    }
}
