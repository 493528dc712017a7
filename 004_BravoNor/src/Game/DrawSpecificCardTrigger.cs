/*
 * Fires once when a given card asset is drawn during a given turn, the turn being read from the
 * history processor's current turn.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class DrawSpecificCardTrigger : GameEventTrigger
    {
		public int TurnNumber;
		public int CardGuid;
		private bool HasTriggered;

		[Inject]
		public HistoryProcessorModel Model { private get; set; }

		[Inject]
		public CardGuidFinder CardGuidFinder { private get; set; }

		public bool IsInterestedInThis(RecordType recordType)
		{
			return recordType == RecordType.DrawCard;
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			if (HasTriggered)
			{
				return false;
			}

			if (Model.CurrentTurnInHistory == TurnNumber)
			{
				// The card id is read with GetEntityId, then mapped to an asset id for comparison
				// with CardGuid.
				int entityId = record.GetEntityId(RecordKey.CardId);
				int assetId = CardGuidFinder.GetAssetId(entityId);

				return assetId == CardGuid;
			}

			return false;
		}

		public void HandleWasTriggered()
		{
			HasTriggered = true;
		}
	}
}
