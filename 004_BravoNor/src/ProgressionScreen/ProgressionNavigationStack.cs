/*
 * Tracks progression navigation as a stack of progression names, with the current progression on
 * top. Reset seeds it with the game config's current progression name. Next pushes the current
 * config's NextProgression when one is named, and Previous pops but never below one entry. Config
 * lookups go through the progression data service using the name on top.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Game;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionNavigationStack
    {
        [Inject]
        public ProgressionDataService ProgressionDataService { private get; set; }

        [Inject]
        public GameConfig Config { private get; set; }

        /// <summary>
        /// Background used when the current progression has no config or an empty map prefab name.
        /// </summary>
        public const string DEFAULT_PREFAB_PATH_FOR_PROGRESSION = "Prefabs/ProgressionBackgrounds/PlantProgressionBackground1";

        private readonly Stack<string> ProgressionStack = new Stack<string>();

        public virtual void ResetProgressionNavigation()
        {
            ProgressionStack.Clear();
            string startingProgression = Config.ProgressionNode.ProgressionName;
            ProgressionStack.Push(startingProgression);
        }

        public virtual string GetCurrentBackgroundPrefabName()
        {
            ProgressionConfig progressionDetails = GetCurrentProgressionConfig();

            // HasMapPrefab returns true exactly when the config is null or its map prefab name is
            // empty, and that case selects the default path; otherwise the config's own prefab
            // name is returned.
            return HasMapPrefab(progressionDetails)
                ? DEFAULT_PREFAB_PATH_FOR_PROGRESSION
                : progressionDetails.MapPrefabName;
        }

        private static bool HasMapPrefab(ProgressionConfig progression)
        {
            return null == progression || string.IsNullOrEmpty(progression.MapPrefabName);
        }

        public virtual void Next()
        {
            ProgressionConfig currentProgressionConfig = GetCurrentProgressionConfig();

            if (HasNext(currentProgressionConfig))
            {
                ProgressionStack.Push(currentProgressionConfig.NextProgression);
            }
        }
        
        public virtual bool HasNext()
        {
            ProgressionConfig currentProgressionConfig = GetCurrentProgressionConfig();

            return HasNext(currentProgressionConfig);
        }

        public ProgressionConfig GetCurrentProgressionConfig()
        {
            string currentProgressionName = GetCurrentProgressionName();

            return ProgressionDataService.GetProgressionConfig(currentProgressionName);
        }

        private bool HasNext(ProgressionConfig config)
        {
            return null != config && !string.IsNullOrEmpty(config.NextProgression);
        }

        public virtual bool HasPrevious()
        {
            return ProgressionStack.Count > 1;
        }

        public virtual void Previous()
        {
            if (HasPrevious())
            {
                ProgressionStack.Pop();
            }
        }

        public virtual string GetCurrentProgressionName()
        {
            // Null only while the stack is empty, which can happen only before the first reset,
            // since Previous never pops the last entry.
            return ProgressionStack.Count > 0 ? ProgressionStack.Peek() : null;
        }
        
        public virtual int Count
        {
            get { return ProgressionStack.Count; }
        }
    }
}
