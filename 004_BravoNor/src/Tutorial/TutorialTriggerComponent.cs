/*
 * A TutorialTrigger configured in the Inspector and placed on a screen's objects. It exposes its
 * fields through the interface getters that TutorialTriggerCommand and TutorialManager read.
 */
using BravoNor.Engine.Data;
using UnityEngine;

namespace BravoNor.Tutorial
{
    public class TutorialTriggerComponent : MonoBehaviour, TutorialTrigger
    {
        /// <summary>
        /// Holds only a folder prefix until the field is set in the Inspector.
        /// </summary>
        public string TutorialViewPath = "Prefabs/";
        public int TriggerCount;
        public string FeatureUnlockQuestId;
        public UserTag TutorialTag;
        public bool DebugIgnoreSeenTag;

        /// <summary>
        /// Always true here. A subclass can override it to add its own condition, which
        /// TutorialManager checks after the seen, quest and view-count checks.
        /// </summary>
        public virtual bool ShouldTrigger()
        {
            return true;
        }
        
        public int GetTriggerCount()
        {
            return TriggerCount;
        }

        public string GetFeatureUnlockQuestId()
        {
            return FeatureUnlockQuestId;
        }

        public string GetTutorialViewPath()
        {
            return TutorialViewPath;
        }

        public UserTag GetTutorialTag()
        {
            return TutorialTag;
        }

        public bool IsDebugIgnoreSeenTag()
        {
            return DebugIgnoreSeenTag;
        }
    }
}
