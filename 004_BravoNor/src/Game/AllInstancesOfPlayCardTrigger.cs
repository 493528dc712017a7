/*
 * A trigger that fires on every card-play record, with no one-shot flag, so it can fire any number
 * of times.
 */
namespace BravoNor.Game
{
    public class AllInstancesOfPlayCardTrigger : GameEventTrigger
    {
		public bool IsInterestedInThis(Engine.Records.RecordType recordType)
		{
			return CardPlayTriggerUtility.IsCardPlayRelated(recordType);
		}

		public bool ShouldTrigger(Engine.Records.DataBagRecord record)
		{
			return true;
		}

		public void HandleWasTriggered()
		{
		}
	}
}
