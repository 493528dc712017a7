/*
 * Editor data for the drag-card-to-lane tutorial event. It becomes a config that fires at the end
 * of the faction's main-phase-start record on TurnNumber and uses a timer dismissal with zero
 * wait.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Drag Card To Lane")]
    public class DragCardToLaneTutorialEventComponent : GameEventDataComponent
    {
        public int TurnNumber;
        public float Delay;
        public FactionType Faction;
        public string AssetPath = "UI/FTUE/InGame/Onelane_arrow";

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            var config = new DragCardToLaneTutorialEventConfig
            {
                TurnNumber = TurnNumber,
                AssetPath = AssetPath,
                Delay = Delay
            };

            // The trigger repeats TurnNumber because the trigger, not the event config, decides
            // when the event fires.
            config.TriggerConfig.TurnNumber = TurnNumber;
            config.TriggerConfig.Type = GameEventTriggerType.EndOfRecord;

            // Any faction other than Zombies uses the plant main phase start record.
            if (Faction == FactionType.Zombies)
            {
                config.TriggerConfig.RecordType = RecordType.ZombieMainPhaseStart;
            }
            else
            {
                config.TriggerConfig.RecordType = RecordType.PlantMainPhaseStart;
            }

            config.DismissConfig.TimeToWait = 0f;
            config.DismissConfig.Type = GameEventDismissType.Timer;

            return config;
        }

        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
        }
    }
}
