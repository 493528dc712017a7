/*
 * Holds inspector-editable data for one suggested-action telemetry event; ToGameEventConfig turns
 * it into the SuggestedActionTelemetryConfig that the suggested-action processor factory consumes.
 */
using BravoNor.Core;
using BravoNor.Core.Data;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Sugg. Action Telemetry")]
    public class SuggestedActionTelemetryEventComponent : GameEventDataComponent
    {
        [Space(10f)]
        public int TurnNumber;
        public GameEventTriggerType TriggerType;
        public RecordType TriggerRecord = RecordType.Default;

        [Space(10f)]
        public CopernicusFunnelEventsVersionThree TelemetryEventId;

        [Space(10f)]
        public CardEntry CardToPlay;
        /// <summary>
        /// These defaults switch off the lane order and lane type checks in
        /// SuggestedActionListener, leaving only the card match.
        /// </summary>
        public LaneOrder OrderInLane = LaneOrder.Any;
        public LaneType SuggestedLaneType = LaneType.None;

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            // Only the trigger type, record type and turn number go into TriggerConfig, and the
            // factory builds the trigger from these.
            return new SuggestedActionTelemetryConfig
            {
                TriggerConfig = { Type = TriggerType, RecordType = TriggerRecord, TurnNumber = TurnNumber },
                EventId = (int) TelemetryEventId,
                CardGuid = CardToPlay.CardGuid,
                LaneOrder = OrderInLane,
                LaneType = SuggestedLaneType
            };
        }

        /// <summary>
        /// Writes nothing, so this event adds no localized strings.
        /// </summary>
        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
        }
    }
}
