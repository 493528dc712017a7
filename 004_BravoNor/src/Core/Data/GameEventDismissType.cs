namespace BravoNor.Core.Data
{
    /// <summary>
    /// Values follow declaration order, so Tap is zero and is the default.
    /// </summary>
    public enum GameEventDismissType
    {
        Tap,
        Timer,
        DismissSignal,
        WaitForFight,
        WaitForPlay,
        WaitForSeconds,
        COMPLETE_EVENT
    }
}
