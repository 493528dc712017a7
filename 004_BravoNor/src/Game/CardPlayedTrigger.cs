/*
 * Holds the card-play triggers: a helper grouping the two card-play record types, a one-shot
 * trigger for one card asset, and a trigger that checks at the local player's phase end whether no
 * playable cards remain.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class CardPlayTriggerUtility
	{
		public CardPlayTriggerUtility()
		{
		}

		public static bool IsCardPlayRelated(RecordType recordType)
		{
			return recordType == RecordType.PlayCardToLanes || recordType == RecordType.PlayOneTimeEffect;
		}
	}

	public class CardPlayedTrigger : GameEventTrigger
	{
		public int CardId;
		private bool HasTriggered;

		[Inject]
		public CardGuidFinder CardGuidFinder { private get; set; }

		public bool IsInterestedInThis(RecordType recordType)
		{
			return CardPlayTriggerUtility.IsCardPlayRelated(recordType);
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			if (HasTriggered)
			{
				return false;
			}

			// The record holds the played card's entity id; it is mapped to an asset id before
			// comparing with CardId, so the match is on the card's asset, not on one entity.
			int entityId = record.GetInt(RecordKey.CardId);
			int assetId = CardGuidFinder.GetAssetId(entityId);

			return assetId == CardId;
		}

		public void HandleWasTriggered()
		{
			HasTriggered = true;
		}
	}

	public class PlayedAllCardsTrigger : GameEventTrigger
	{
		[Inject]
		public GameStateUtils GameState { private get; set; }

		[Inject]
		public GameModel GameModel { private get; set; }

		public bool IsInterestedInThis(RecordType recordType)
		{
			// Only the local player's PlayerPhaseEnd counts; phase ends during the opponent's turn
			// are ignored.
			bool isPlayerTurn = GameState.IsPlayerTurn(GameModel.LocalPlayerId);
			bool isEndTurnRecordType = recordType == RecordType.PlayerPhaseEnd;
			return isPlayerTurn && isEndTurnRecordType;
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			return !GameState.HasPlayableCards(GameModel.LocalPlayerId);
		}

		public void HandleWasTriggered()
		{
		}
	}
}
