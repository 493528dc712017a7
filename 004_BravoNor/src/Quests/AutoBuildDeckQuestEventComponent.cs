/*
 * Inspector-set quest step that turns its Count, which defaults to 1, into a new
 * AutoBuildDeckQuestEventConfig when ToQuestEventConfig is called.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Use Auto Deck Builder")]
    public class AutoBuildDeckQuestEventComponent : QuestEventDataComponent
    {
        public int Count = 1;
        
        public override QuestEventConfig ToQuestEventConfig()
        {
            return new AutoBuildDeckQuestEventConfig
            {
                Count = Count,
            };
        }
    }
}
