namespace BravoNor.Core.Data
{
    /// <summary>
    /// The direction of a crafting step: cards made with sparks, or cards recycled into sparks.
    /// </summary>
    public enum CraftTransactionType
    {
        AddCards,
        LiquidateCards
    }
}
