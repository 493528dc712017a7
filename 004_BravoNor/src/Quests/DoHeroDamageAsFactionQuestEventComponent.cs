/*
 * Inspector-set quest step that copies its Damage amount and Faction into a
 * DoHeroDamageAsFactionQuestEventConfig. It then sets the config's trigger to read Damage records
 * with a key-count comparison, so progress comes from recorded damage. Damage defaults to zero
 * when left unset.
 */
using BravoNor.Core.Data;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Do Damage As Faction")]
    public class DoHeroDamageAsFactionQuestEventComponent : QuestEventDataComponent
    {
        public int Damage;
        public FactionType Faction;

        public override QuestEventConfig ToQuestEventConfig()
        {
            var config = new DoHeroDamageAsFactionQuestEventConfig
            {
                Damage = Damage,
                Faction = Faction
            };

            config.GetTriggerConfig().RecordType = RecordType.Damage;
            config.GetTriggerConfig().Type = GameEventTriggerType.KeyCountCompare;
            return config;
        }
    }
}
