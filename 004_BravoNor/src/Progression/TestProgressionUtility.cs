/*
 * Implements ProgressionUtility without doing any work: queries answer false, zero, null, an empty
 * string or the enum's zero value, and Init and the setters do nothing.
 */
using System.Collections.Generic;

namespace BravoNor.Progression
{
    public class TestProgressionUtility : ProgressionUtility
    {
        public void Init(){}

        /// <summary>
        /// Callers get null here, not an empty sequence, so a foreach over the result throws
        /// NullReferenceException.
        /// </summary>
        public IEnumerable<string> GetPlantProgressionNames()
        {
            return null;
        }

        public IEnumerable<string> GetZombieProgressionNames()
        {
            return null;
        }

        public bool InFtueProgression()
        {
            return false;
        }

        public bool InZombieFtue()
        {
            return false;
        }

        public bool InPlantProgression(string progressionName)
        {
            return false;
        }

        public List<ProgressionNode> GetProgressionNodesForProgressionName(string progressionName)
        {
            return null;
        }

        public void SetGameConfigWithFtueProgression(){}

        public void SetGameConfigForNextZombieProgression(){}

        public void SetGameConfigForNextPlantProgression(){}

        /// <summary>
        /// Null here, whereas ProgressionUtilityImpl returns null only for an empty node list.
        /// </summary>
        public ProgressionNode GetCurrentZombieProgressionNode()
        {
            return null;
        }

        public ProgressionNode GetCurrentPlantProgressionNode()
        {
            return null;
        }

        /// <summary>
        /// default(PlantFtueProgress) is the enum's zero value, whichever member that is.
        /// </summary>
        public PlantFtueProgress GetPlantFtueProgress()
        {
            return default(PlantFtueProgress);
        }

        public bool HasCompletedPlantFtue()
        {
            return false;
        }

        public bool HasAccessToLandingScreen()
        {
            return false;
        }

        public bool HasNextBattleInCurrentProgression()
        {
            return false;
        }

        public List<ProgressionNode> GetAllProgressionNodes()
        {
            return null;
        }

        /// <summary>
        /// Returns null, whereas the real implementation returns ProgressionNode.NullObject when
        /// the node was not found.
        /// </summary>
        public ProgressionNode GetFirstPostFTUENode()
        {
            return null;
        }

        public int GetAlmanacUnlockCount()
        {
            return 0;
        }

        public int GetCompletedGameCount()
        {
            return 0;
        }

        public int GetPvEWonGameCount()
        {
            return 0;
        }

        public string GetPrefabPathForCurrentProgression()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns null rather than a node from the same progression.
        /// </summary>
        public ProgressionNode GetNextProgressionNode(ProgressionNode progressionNode)
        {
            return null;
        }
    }
}
