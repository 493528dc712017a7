/*
 * Inspector component that turns cutscene settings into a CutsceneEventConfig. The funnel events
 * are stored as ints. The trigger part receives the turn number, trigger type and record type,
 * with CardGuid as its card id. The nodeId argument is ignored and no localized strings are
 * written.
 */
using System;
using UnityEngine;
using BravoNor.Core.Data;
using BravoNor.Utilities;
using BravoNor.Engine.Records;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
	[AddComponentMenu("Game Event - Cutscene")]
	public class CutsceneEventComponent : GameEventDataComponent
	{
		public float Delay;
		public string AssetPath;
		public GameEventTriggerType TriggerType;
		public RecordType TriggerRecordType;
		public int TurnNumber;
		public string CardId;
		public int CardGuid;
		public CopernicusFunnelEventsVersionThree StartTelemetryEvent;
		public CopernicusFunnelEventsVersionThree EndTelemetryEvent;

		public override GameEventConfig ToGameEventConfig(string nodeId)
		{
			var config = new CutsceneEventConfig
			{
				TurnNumber = TurnNumber,
				AssetPath = AssetPath,
				Delay = Delay,
				StartTelemetryEvent = (int)StartTelemetryEvent,
				EndTelemetryEvent = (int)EndTelemetryEvent
			};
			config.TriggerConfig.TurnNumber = TurnNumber;
			// The trigger's card id is the integer CardGuid.
			config.TriggerConfig.CardId = CardGuid;
			config.TriggerConfig.Type = TriggerType;
			config.TriggerConfig.RecordType = TriggerRecordType;
			return config;
		}

		public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
		{
		}
	}
}
