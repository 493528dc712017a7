/*
 * Inspector-set win quest step. It copies game type, faction (default All), hero id and the win
 * count into a WinCriteriaQuestEventConfig. The listed card colors are folded into the config's
 * single Color value. The trigger is then set to read LoseRecord records with a key-count
 * comparison.
 */
using BravoNor.Core.Data;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using System.Collections.Generic;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Win Criteria")]
    public class WinCriteriaQuestEventComponent : QuestEventDataComponent
    {
        public int Wins;

        public GameType GameType;
        public FactionType Faction = FactionType.All;
        public string HeroId = string.Empty;
        public List<CardColor> Colors;

        public override QuestEventConfig ToQuestEventConfig()
        {
            var config = new WinCriteriaQuestEventConfig
            {
                GameType = GameType,
                Faction = Faction,
                HeroId = HeroId,
                Wins = Wins,
            };

            // Starting from the enum's default, each listed color's integer value is added in
            // turn; an empty list leaves the default. Colors must be non-null, or the foreach
            // throws.
            CardColor color = default(CardColor);
            foreach (var cardColor in Colors)
            {
                color += (int)cardColor;
            }

            config.Color = color;

            config.GetTriggerConfig().RecordType = RecordType.LoseRecord;
            config.GetTriggerConfig().Type = GameEventTriggerType.KeyCountCompare;
            return config;
        }
    }
}
