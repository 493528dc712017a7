/*
 * Abstract MonoBehaviour base whose subclasses turn their Inspector fields into a
 * QuestEventConfig.
 */
using UnityEngine;

namespace BravoNor.Quests
{
    public abstract class QuestEventDataComponent : MonoBehaviour, QuestEventData
    {
        public abstract Core.Data.QuestEventConfig ToQuestEventConfig();
    }
}
