/*
 * Quest step whose config carries only GamesPlayedToFulfill, copied from the Inspector. The
 * trigger config is left as FeatureUnlockQuestEventConfig creates it.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Feature Unlock")]
    public class FeatureUnlockQuestEventComponent : QuestEventDataComponent
    {
        public int GamesPlayedToFulfill;

        public override QuestEventConfig ToQuestEventConfig()
        {
            var config = new FeatureUnlockQuestEventConfig
            {
                GamesPlayedToFulfill = GamesPlayedToFulfill,
            };
            return config;
        }
    }
}
