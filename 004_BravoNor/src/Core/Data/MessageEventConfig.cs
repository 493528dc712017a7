namespace BravoNor.Core.Data
{
    /// <summary>
    /// A scripted text bubble shown during a match (FTUE messages, concede notices).
    /// </summary>
    public class MessageEventConfig : GameEventConfig
    {
        public string TextKey;
        public MessageViewType ViewType;
        public MessageNarrator Narrator;
        public float X;
        public float Y;
        public float Delay;
        public bool MustTapThrough;
        public int TelemetryEvent;
    }
}
