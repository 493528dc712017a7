using BravoNor.Engine.Records;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// When a scripted event fires: on a turn, on a card (guid) or on a kind of record.
    /// </summary>
    public class GameEventTriggerConfig
    {
        public GameEventTriggerType Type;
        public int TurnNumber;
        public int CardId;
        public RecordType RecordType;
    }
}
