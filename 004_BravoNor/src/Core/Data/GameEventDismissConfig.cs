namespace BravoNor.Core.Data
{
    /// <summary>
    /// How the view of a scripted event goes away; TimeToWait is in seconds for the timed kinds.
    /// </summary>
    public class GameEventDismissConfig
    {
        public GameEventDismissType Type;
        public float TimeToWait;
    }
}
