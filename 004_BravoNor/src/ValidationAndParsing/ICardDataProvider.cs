namespace ValidationAndParsing
{
    /// <summary>
    /// The card limits pack generation respects.
    /// </summary>
    public interface ICardDataProvider
    {
        int GetMaxForCard(string cardId);

        bool IsPveAwardable(string cardId);
    }
}
