/*
 * Two plain data classes describing quest events. Both carry a quest ID, name, description, reward
 * type, completion time and an event type string. The first adds a funnel number and the second
 * adds a reward amount.
 */
namespace BravoNor.CopernicusEvents
{
    public class CopernicusFuQuestEvent
    {
        public string QuestID;
        public string QuestName;
        public string QuestDescription;
        public int FunnelNumber;
        public string RewardType;
        public int TimeToComplete;

        public string EventType;
    }

    public class CopernicusQuestEvent
    {
        public string QuestID;
        public string QuestName;
        public string QuestDescription;
        public string RewardType;
        public int RewardAmount;
        public int TimeToComplete;

        public string EventType;
    }
}
