/*
 * Inspector-set quest step whose ToQuestEventConfig returns a new GainCardsQuestEventConfig
 * carrying the component's Count, which is zero unless set.
 */
using BravoNor.Core.Data;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Gain Cards")]
    public class GainCardsQuestEventComponent : QuestEventDataComponent
    {
        public int Count;
        public FactionType Faction;

        public override QuestEventConfig ToQuestEventConfig()
        {
            return new GainCardsQuestEventConfig
            {
                Count = Count
            };
        }
    }
}
