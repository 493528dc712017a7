/*
 * A serializable data asset that holds two lists of quests and has no behaviour of its own. Legacy
 * entries pair a UserTag with one QuestComponent, and each newer entry holds a whole list of
 * QuestComponents.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Quests;
using UnityEngine;

namespace BravoNor.Game {

    public class LinearQuestProgression : ScriptableObject {

        [Serializable]
        public class LinearQuestMapping {
            public UserTag Tag;
            public QuestComponent Quest;
        }

        [Serializable]
        public class LinearQuestMapping2 {
            public List<QuestComponent> QuestList;
        }

        public List<LinearQuestMapping> LegacyQuests;
        public List<LinearQuestMapping2> Quests2;
    }
}
