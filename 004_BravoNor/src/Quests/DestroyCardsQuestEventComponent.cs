/*
 * Inspector-set quest step that builds a DestroyCardsQuestEventConfig from its Count and Faction.
 * It then points the config's trigger at Destroy records, compared by key count. Count has no
 * initializer, so a component left unset yields a count of zero.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using UnityEngine;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Destroy Cards")]
    public class DestroyCardsQuestEventComponent : QuestEventDataComponent
    {
        public int Count;
        public FactionType Faction;

        public override QuestEventConfig ToQuestEventConfig()
        {
            var config = new DestroyCardsQuestEventConfig
            {
                Count = Count,
                Faction = Faction,
            };

            config.GetTriggerConfig().RecordType = RecordType.Destroy;
            config.GetTriggerConfig().Type = GameEventTriggerType.KeyCountCompare;
            return config;
        }
    }
}
