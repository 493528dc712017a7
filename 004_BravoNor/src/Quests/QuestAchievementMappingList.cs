/*
 * A data asset, created from the editor's Development menu, that lists pairs of a QuestComponent
 * and an Achievement. QuestAchievementMonitor loads it and keys each pair by the quest object's
 * name.
 */
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Quests {
    [System.Serializable]
    public class QuestToAchievementMapping {
        public QuestComponent Quest;
        public Achievement Achievement;
    }
    
    [CreateAssetMenu(fileName = "QuestAchievementMappingList", menuName = "Development/Quest Achievement Mapping List", order = 15)]
    public class QuestAchievementMappingList : ScriptableObject {
        public List<QuestToAchievementMapping> Mappings;
    }
}
