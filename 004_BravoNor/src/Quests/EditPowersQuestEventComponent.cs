/*
 * Inspector-set quest step that produces an EditPowersQuestEventConfig holding its Count, which
 * defaults to 1, each time ToQuestEventConfig is called.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Edit Powers")]
    public class EditPowersQuestEventComponent : QuestEventDataComponent
    {
        public int Count = 1;

        public override QuestEventConfig ToQuestEventConfig()
        {
            return new EditPowersQuestEventConfig
            {
                Count = Count
            };
        }
    }
}
