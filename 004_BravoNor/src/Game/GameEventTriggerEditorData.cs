/*
 * Serializable editor-side description of a trigger, copied field by field into a
 * GameEventTriggerConfig; of the CardEntry only its CardGuid is copied, as CardId.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Records;
using UnityEngine;

namespace BravoNor.Game
{
	[System.Serializable]
	public class GameEventTriggerEditorData
	{
		public GameEventTriggerType TriggerType;

		public CardEntry Card = new CardEntry();

		public int TurnNumber;

		public RecordType TriggerRecordType;

		public void CopyValuesTo(GameEventTriggerConfig config)
		{
			config.Type = TriggerType;
			config.CardId = Card.CardGuid;
			config.TurnNumber = TurnNumber;
			config.RecordType = TriggerRecordType;
		}
	}
}
