/*
 * Keeps a lookup from quest name to Achievement. SetQuestAchievementMapping clears the map and
 * refills it from the asset, keying each entry by the QuestComponent's object name.
 * GetAchievementForQuest returns the mapped achievement, or null when there is none.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Identity;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BravoNor.Quests {

    public class QuestAchievementMonitor {
        
        [Inject]
        public ChannelLogger Logger { private get; set; }
        
        private readonly Dictionary<string, Achievement> QuestAchievementMap = new Dictionary<string, Achievement>();

        public void SetQuestAchievementMapping(QuestAchievementMappingList questAchievementMappingList) {
            QuestAchievementMap.Clear();
            foreach (var mapping in questAchievementMappingList.Mappings) {
                Logger.LogVerbose("QUESTS", string.Format("Adding achievement {0} for quest {1}", mapping.Achievement, mapping.Quest));
                // Dictionary.Add throws ArgumentException on a duplicate quest name, which leaves
                // the map holding only the entries added before it.
                QuestAchievementMap.Add(mapping.Quest.name, mapping.Achievement);
            }
        }

        /// <summary>
        /// The nullable return lets callers tell an unmapped quest apart from any real Achievement
        /// value.
        /// </summary>
        public Achievement? GetAchievementForQuest(string questId) {
            Achievement achievement;
            if (QuestAchievementMap.TryGetValue(questId, out achievement)) {
                return achievement;
            }

            return null;
        }

    }
}
