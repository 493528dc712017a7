namespace BravoNor.Core.Data
{
    /// <summary>
    /// How a message bubble is laid out.
    /// </summary>
    public enum MessageViewType
    {
        LARGE,
        Right,
        CardCallout,
        InGameNarrator
    }
}
