namespace BravoNor.Core.Data
{
    /// <summary>
    /// A callout shown when a given card is drawn.
    /// </summary>
    public class DrawCardCalloutConfig : GameEventConfig
    {
        public string TextKey;
        public MessageNarrator Narrator;
    }
}
