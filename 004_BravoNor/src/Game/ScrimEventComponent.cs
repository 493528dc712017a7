/*
 * Editor-side component describing a scrim game event. It converts its turn number, trigger type,
 * trigger record type (PlayCardToLanes by default) and scrim asset names into a ScrimConfig.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Engine.Records;
using BravoNor.Utilities;
using UnityEngine;


namespace BravoNor.Game{

	[AddComponentMenu("Game Event - Scrim")]
	public class ScrimEventComponent : GameEventDataComponent
	{
		public int TurnNumber;
		public GameEventTriggerType TriggerType;
		public RecordType TriggerRecord = RecordType.PlayCardToLanes;
		public List<string> ScrimAssets;
		
		public override GameEventConfig ToGameEventConfig(string nodeId)
		{
			var gameEventConfig = new ScrimConfig();
			// AddRange copies the names, so later edits to this component's list do not change the
			// returned config.
			gameEventConfig.ScrimAssets.AddRange(ScrimAssets);
			gameEventConfig.TriggerConfig.Type = TriggerType;
			gameEventConfig.TriggerConfig.TurnNumber = TurnNumber;
			gameEventConfig.TriggerConfig.RecordType = TriggerRecord;

			return gameEventConfig;
		}

		/// <summary>
		/// Contributes no localized strings.
		/// </summary>
		public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
		{
		}
	}
}
