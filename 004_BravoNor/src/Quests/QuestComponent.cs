/*
 * A Unity component that converts its quest into a QuestConfig for JSON export. ToQuestConfig
 * copies the title, description, reward tier and factions. It takes the quest id from the
 * GameObject's name, then converts each QuestEventDataComponent on the same GameObject and stamps
 * it with that name. ToJsonObject returns this config, and GenerateStrings writes nothing.
 */
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Quests {
    public class QuestComponent : MonoBehaviour, JsonEnabledAssetProcessor, LocalizedStringGenerator, QuestDataConverter {
        public string QuestId;
        public string Title;
        public string Description;
        public int RewardTier;
        public FactionType RelevantFactions;
        
        public QuestConfig ToQuestConfig() {
            // QuestId comes from the object's name, not from the QuestId field, so renaming the
            // GameObject changes the exported id.
            var questConfig = new QuestConfig {
                QuestId = name,
                Title = Title,
                Description = Description,
                RewardTier = RewardTier,
                RelevantFactions = RelevantFactions
            };

            QuestEventDataComponent[] questEventComponents = GetComponents<QuestEventDataComponent>();
            foreach (var questEventComponent in questEventComponents) {
                QuestEventConfig questEventConfig = questEventComponent.ToQuestEventConfig();
                // Each event is stamped with the same name, which keeps its QuestId consistent
                // with the quest it belongs to.
                questEventConfig.QuestId = name;
                questConfig.QuestEvents.Add(questEventConfig);
            }
            return questConfig;
        }

        public void GenerateStrings(LocalizedStringWriter writer) {
            
        }

        public object ToJsonObject() {
            return this.ToQuestConfig();
        }
    }
}
