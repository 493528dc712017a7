using System.Collections.Generic;

namespace BravoNor.Quests
{
    /// <summary>
    /// Serialized settings for feature unlock quests, in the order they unlock.
    /// </summary>
    [System.Serializable]
    public class FeatureUnlockQuestProgression
    {
        public bool QuestsEnabled;
        /// <summary>
        /// Caps how many feature unlock quests are offered at once.
        /// </summary>
        public int MaxActiveQuests = 1;
        public int TestOverrideReminderDelay = -1;
        public List<FeatureUnlockQuestMapping> Quests;

        [System.Serializable]
        public class FeatureUnlockQuestMapping
        {
            public int GamesPlayedToShow;
            /// <summary>
            /// When true, the entry is offered only once the entry before it is complete.
            /// </summary>
            public bool IsDependsOnPrevious;
            public string QuestId;
            public string ToastMessage;
            public string ToastImageName;
            public int FunnelNumber;
        }
    }
}
