namespace BravoNor.Core.Data
{
    /// <summary>
    /// Values follow declaration order from zero, so an unset field reads RecordBased.
    /// </summary>
    public enum GameEventTriggerType
    {
        RecordBased,
        OnTurn,
        SinglePlayerTurn,
        OnCardDraw,
        DrawCardAppearance,
        PlayCard,
        AllInstancesOfPlayCard,
        AllInstancesOfRecord,
        BeforeCombatWithBlock,
        FirstBlock,
        EndOfRecord,
        KeyCountCompare,
        PlayedAllCardsTrigger
    }
}
