/*
 * A designer-configured game event that turns its inspector fields into a TelemetryConfig, which
 * carries a funnel event id and the trigger conditions that decide when it fires.
 */
using System;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Progression;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	[AddComponentMenu("Game Event - Telemetry")]
	public class TelemetryEventComponent: GameEventDataComponent
	{
		public CopernicusFunnelEventsVersionThree Event;
		public RecordType RecordType;
		public GameEventTriggerType TriggerType;
		public int TurnNumber;
		public string CardId;
		public int CardGuid;
		
		public override GameEventConfig ToGameEventConfig(string nodeId) {
			TelemetryConfig telemetryConfig = new TelemetryConfig {
				EventId = (int)Event
			};
			telemetryConfig.TriggerConfig.TurnNumber = TurnNumber;
			// The trigger's card id comes from the CardGuid field, not from the string CardId
			// field.
			telemetryConfig.TriggerConfig.CardId = CardGuid;
			telemetryConfig.TriggerConfig.RecordType = RecordType;
			telemetryConfig.TriggerConfig.Type = TriggerType;
			return telemetryConfig;
		}
		
		public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId) {
			// No localized strings here for the designers to change
		}
	}
}
