/*
 * Editor-created asset that lists feature toggles. Each toggle has a key, an on/off flag, a
 * display name and a category.
 */
using UnityEngine;
using System.Collections.Generic;
 
namespace BravoNor.Utilities
{
    [CreateAssetMenu (fileName = "FeatureToggles", menuName = "Development/Feature Toggle List", order = 1)]
    public class FeatureToggleList : ScriptableObject
    {
        public List<FeatureToggle> Toggles;
    }

    [System.Serializable]
    public class FeatureToggle
    {
        public string Key;
        public bool Enabled;
        public string DisplayName;
        public string Category;
        
        /// <summary>
        /// Runtime callback. Unity's serializer does not save delegates, so it starts out empty.
        /// </summary>
        public System.Action<FeatureToggle> OnValueChanged;
    }
}
