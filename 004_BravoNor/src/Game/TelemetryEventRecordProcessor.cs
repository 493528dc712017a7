/*
 * Watches game records and, when its trigger matches one, marks the configured funnel event as
 * complete on the injected tracker. The factory assigns Config and Trigger after the instance is
 * created, so both must be set before any record is processed.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Progression;
using BravoNor.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Game {
    public class TelemetryEventRecordProcessor : DataBagRecordProcessor {
        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public TelemetryConfig Config;
        public GameEventTrigger Trigger;

        public void ProcessRecord(DataBagRecord record) {
            bool triggerNow = Trigger.ShouldTrigger(record);
            if (triggerNow) {
                FunnelEvent();
            }
        }

        private void FunnelEvent() {
            FunnelProgressTracker.CompleteEvent((CopernicusFunnelEventsVersionThree)Config.EventId);
        }

        /// <summary>
        /// Lets the record pipeline skip record types that the trigger does not care about.
        /// </summary>
        public bool ProcessesType(RecordType type) {
            return Trigger.IsInterestedInThis(type);
        }
    }
}
