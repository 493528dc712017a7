namespace BravoNor.Core.Data
{
    /// <summary>
    /// One event a quest counts toward its goal; QuestId names the quest it belongs to and EventId
    /// keys its progress, by default the event's kind.
    /// </summary>
    public abstract class QuestEventConfig : GameEventConfig
    {
        public string QuestId;
        public string EventId;

        protected QuestEventConfig()
        {
            EventId = GetType().Name;
        }

        /// <summary>
        /// The progress that completes this event.
        /// </summary>
        public abstract int GetGoal();

        /// <summary>
        /// True for events that a match progresses, false for those met outside a match.
        /// </summary>
        public virtual bool CouldBeCompletedInCombat()
        {
            return false;
        }
    }
}
