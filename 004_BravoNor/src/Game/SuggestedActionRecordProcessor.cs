/*
 * Bridges game history records to suggested-action telemetry. When its Trigger accepts a record,
 * it starts a listener for Config and then tells the Trigger it fired. Which record types it wants
 * is also left to the Trigger. The factory sets both fields.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class SuggestedActionRecordProcessor : DataBagRecordProcessor
    {
        public SuggestedActionTelemetryConfig Config;
        public GameEventTrigger Trigger;

        [Inject]
        public SuggestedActionListenerContainer ListenerContainer { private get; set; }

        public void ProcessRecord(DataBagRecord record)
        {
            if (Trigger.ShouldTrigger(record))
            {
                ListenerContainer.StartListening(Config);
                Trigger.HandleWasTriggered();
            }
        }

        public bool ProcessesType(RecordType type)
        {
            return Trigger.IsInterestedInThis(type);
        }
    }
}
