namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Data for one Crafting metric: what was crafted or liquidated (Type) and the card and spark
    /// changes with the spark balance after them.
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
