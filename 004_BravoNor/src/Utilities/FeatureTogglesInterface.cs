/*
 * Holds feature toggles loaded from a toggle list, answers lookups by key, and builds cheat
 * entries for them.
 */
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public interface FeatureTogglesInterface
    {
        void Initialize(FeatureToggleList toggleList);
        bool IsEnabled(string key);
        FeatureToggle Get(string key);

        List<KeyValuePair<string, DebugEntryNode>> BuildCheatList();
    }
}
