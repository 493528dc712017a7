namespace BravoNor.Application
{
    /// <summary>
    /// A purchase transaction of the platform SDK's billing service.
    /// </summary>
    public interface HeroesNimbleMtxTransaction
    {
        string GetTransactionId();

        string GetItemSku();

        NimbleBridge_MTXTransaction.State GetTransactionState();

        NimbleBridge_MTXTransaction.Type GetTransactionType();

        float GetPriceDecimal();

        double GetTimestamp();

        string GetReceipt();

        string GetAdditionalInfo();

        HeroesNimbleError GetError();
    }
}
