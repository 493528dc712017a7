/*
 * Wraps the navigation stack with a lookahead limit. The stack may grow to LookaheadLimit + 1
 * progressions, and a further Next does not push but sets a limit flag when another progression
 * exists. While the flag is set the background is the radar screen prefab, there is no title key
 * and HasNext is false. Previous clears the flag before it ever pops the stack.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionNavigationModel
    {
        [Inject]
        public ProgressionNavigationStack Stack { private get; set; }

        private bool IsAtLookaheadLimit = false;

        public int LookaheadLimit = 3;

        public const string RADAR_PREFAB_PATH = "Prefabs/UI/SearchingForAdventuresScreen";

        public void ResetProgressionNavigation()
        {
            IsAtLookaheadLimit = false;
            Stack.ResetProgressionNavigation();
        }

        public string GetCurrentBackgroundPrefabName()
        {
            return IsAtLookaheadLimit ? RADAR_PREFAB_PATH : Stack.GetCurrentBackgroundPrefabName();
        }

        public void Next()
        {
            if (StackIsOnLastScreen())
            {
                IsAtLookaheadLimit = Stack.HasNext();
                return;
            }

            Stack.Next();
        }

        private bool StackIsOnLastScreen()
        {
            // With the default limit of 3 the last screen is at 4 entries: a reset gives 1, three
            // Next calls give 4, and a fourth Next only sets the flag.
            return Stack.Count == LookaheadLimit + 1;
        }

        public bool HasNext()
        {
            return !IsAtLookaheadLimit && Stack.HasNext();
        }
        
        public bool HasPrevious()
        {
            return Stack.HasPrevious();
        }

        public void Previous()
        {
            if (IsAtLookaheadLimit)
            {
                IsAtLookaheadLimit = false;
            }
            else
            {
                Stack.Previous();
            }
        }

        public string GetCurrentProgressionName()
        {
            return Stack.GetCurrentProgressionName();
        }

        public string GetProgressionTitleLocKey()
        {
            return IsAtLookaheadLimit ? null : GetCurrentProgressionTitleKeyFromStack();
        }

        private string GetCurrentProgressionTitleKeyFromStack()
        {
            ProgressionConfig currentProgression = Stack.GetCurrentProgressionConfig();
            return currentProgression != null ? currentProgression.TitleKey : null;
        }
    }
}
