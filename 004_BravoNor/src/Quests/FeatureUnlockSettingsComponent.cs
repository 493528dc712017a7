/*
 * Unity component that holds feature-unlock quest settings. It returns that settings object itself
 * when asked for its JSON object.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Quests
{
    public class FeatureUnlockSettingsComponent : MonoBehaviour, JsonEnabledAssetProcessor
    {
        public FeatureUnlockQuestProgression FeatureUnlockQuestProgression;

        public object ToJsonObject()
        {
            return FeatureUnlockQuestProgression;
        }
    }
}
