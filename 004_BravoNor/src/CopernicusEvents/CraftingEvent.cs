namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// One craft or recycle for the metrics: what was crafted, the card and spark changes, and the
    /// spark balance after it.
    /// </summary>
    public class CraftingEvent
    {
        public CraftingSource Source;
        public string Type;
        public int CardDelta;
        public int SparkDelta;
        public int SparkBalanceAfterEvent;
    }
}
