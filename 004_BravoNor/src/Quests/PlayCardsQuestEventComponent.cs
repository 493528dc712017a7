/*
 * Inspector-set quest step describing which card plays count toward a goal. It copies the count,
 * subtype, cost bounds, fighter/effect flags and faction into a PlayCardsQuestEventConfig.
 * Subtype, MaxCost and MinCost start at -1 and are passed through unchanged.
 */
using BravoNor.Core.Data;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Play Cards")]
    public class PlayCardsQuestEventComponent : QuestEventDataComponent
    {
        public int Count;
        public int Subtype = -1;
        public int MaxCost = -1;
        public int MinCost = -1;
        public bool FigtherOnly = false;
        public bool EffectOnly = false;
        public bool NeedsSubtype = false;
        public FactionType Faction;

        public override QuestEventConfig ToQuestEventConfig()
        {
            var config = new PlayCardsQuestEventConfig
            {
                Count = Count,
                Subtype = Subtype,
                MaxCost = MaxCost,
                MinCost = MinCost,
                FigtherOnly = FigtherOnly,
                EffectOnly = EffectOnly,
                Faction = Faction
            };

            // Set after construction so the PlayCard trigger type overrides whatever type the new
            // config started with.
            config.GetTriggerConfig().Type = GameEventTriggerType.PlayCard;
            return config;
        }
    }
}
