namespace BravoNor.AutomationServer
{
    /// <summary>
    /// The kinds of request an automation client sends; the first key of a request names one.
    /// </summary>
    public enum AutomationRequestType
    {
        None,
        Error,
        KeepAlive,
        Quit,
        Tap,
        Scroll,
        DragAndDrop,
        Screenshot,
        Cheat,
        GetMessageHierarchy,
        GetAllObjects,
        GetCardList,
        GetOffers,
        GetUserId,
        GetUnlockedHeroes,
        GetPackOpeningStats,
        GetLoadTimeList,
        GetProgressionConfiguration,
        GetLocalizedText,
        StartGame
    }
}
