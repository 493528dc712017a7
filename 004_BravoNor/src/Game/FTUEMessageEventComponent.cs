/*
 * Unity component holding one tutorial message's settings and turning them into a
 * MessageEventConfig for a node. Trigger and dismiss settings fill nested configs, the position
 * splits into X and Y, and the text is replaced by a localization key. GenerateLocalizedStrings
 * writes the text under that same key, so both calls must use the same nodeId.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Core.Data;
using BravoNor.Editor;
using BravoNor.Engine.Records;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	[AddComponentMenu("Game Event - Message")]
	public class FTUEMessageEventComponent : GameEventDataComponent
	{
		public MessageViewType ViewType;
		public MessageNarrator Narrator;
		[Multiline]
		public string Text;
		public GameEventTriggerType TriggerType;
		public int TurnNumber;
		public RecordType TriggerRecordType;
		public GameEventDismissType DismissType;
		public float TimeToWait;
		public CopernicusFunnelEventsVersionThree TelemetryEvent;
		public float Delay;
		public CardEntry Card = new CardEntry();
		public bool MustTapThrough;
		public Vector2 Position;
		
		public override GameEventConfig ToGameEventConfig(string nodeId)
		{
			// These nested initializers set members on the TriggerConfig and DismissConfig objects
			// the config already holds rather than creating new ones, so both must be non-null
			// after construction.
			MessageEventConfig config = new MessageEventConfig
				{
					TriggerConfig =
					{
						Type = TriggerType,
						CardId = Card.CardGuid,
						TurnNumber = TurnNumber,
						RecordType = TriggerRecordType
					},
					DismissConfig =
					{
						Type = DismissType,
						TimeToWait = TimeToWait,
					}
				};
			config.ViewType = ViewType;
			config.Delay = Delay;
			config.MustTapThrough = MustTapThrough;
			config.X = Position.x;
			config.Y = Position.y;
			// GetTextKey gives the same key here and in GenerateLocalizedStrings, which keeps the
			// config paired with its localized text.
			config.TextKey = GetTextKey(nodeId);
			config.TelemetryEvent = (int)TelemetryEvent;
			config.Narrator = Narrator;

			return config;
		}

		public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
		{
			string textKey = GetTextKey(nodeId);
			writer.AddString(textKey, Text);
		}

		private string GetTextKey (string nodeId)
		{
		    string gameEventBaseKey = GetLocalizedStringBaseKey(nodeId);
			return gameEventBaseKey + "_MessageText";
		}
	}
}
