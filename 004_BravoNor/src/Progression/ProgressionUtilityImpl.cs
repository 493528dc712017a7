/*
 * Builds flat lists of progression nodes once, at Init: one for the FTUE progression, and one each
 * for the plant and zombie chains. The plant and zombie chains start at fixed progression names
 * and follow each config's NextProgression. While building, it picks out a few special nodes by
 * progression name and node index, and warns for any it did not find. Queries then read wins and
 * losses from PvEProgressTracker: the current node of a list is its first node with no wins, and
 * that drives GameConfig.ProgressionNode and the plant FTUE stage. User tags from UserService
 * supply tutorial completion and game counts.
 */
using System;
using System.Collections.Generic;
using BravoNor.Cheats;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;

namespace BravoNor.Progression
{
    public class ProgressionUtilityImpl : ProgressionUtility
    {
        /// <summary>
        /// Win and loss counts keyed by progression id and node index, read on every progress
        /// query.
        /// </summary>
        [Inject]
        public PvEProgressTracker PvEProgressTracker { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        /// <summary>
        /// GameConfig.ProgressionNode is read by InFtueProgression, InZombieFtue and
        /// HasNextBattleInCurrentProgression, and written by the SetGameConfig methods.
        /// </summary>
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public ProgressionDataService ProgressionDataService { private get; set; }

        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// Name of the FTUE progression, which is loaded by name alone without following
        /// NextProgression.
        /// </summary>
        protected static readonly string FTUEProgressionName = "FTUE";

        /// <summary>
        /// Start points of the plant and zombie chains; node 0 of each is also kept as a special
        /// node.
        /// </summary>
        protected static readonly string FirstPlantProgressionName = "Campaign_Plant_001";
        protected static readonly string FirstZombieProgressionName = "Campaign_Zombie_001";

        /// <summary>
        /// The first and second zombie earned nodes are both looked for in Campaign_Plant_001, at
        /// node indices 3 and 4.
        /// </summary>
        protected static readonly string FirstZombieEarnedProgressionName = "Campaign_Plant_001";
        protected static readonly int FirstZombieEarnedNodeIndex = 3;

        protected static readonly string SecondZombieEarnedProgressionName = "Campaign_Plant_001";
        protected static readonly int SecondZombieEarnedNodeIndex = 4;

        /// <summary>
        /// Each hero unlock node is the first node, index 0, of its progression.
        /// </summary>
        protected static readonly string SecondZombieHeroUnlockProgressionName = "Campaign_Zombie_002";
        protected static readonly int SecondZombieHeroUnlockNodeIndex = 0;

        protected static readonly string ThirdZombieHeroUnlockProgressionName = "Campaign_Zombie_003";
        protected static readonly int ThirdZombieHeroUnlockNodeIndex = 0;

        protected static readonly string ThirdPlantHeroUnlockProgressionName = "Campaign_Plant_003";
        protected static readonly int ThirdPlantHeroUnlockNodeIndex = 0;

        /// <summary>
        /// Special node fields start as ProgressionNode.NullObject and are replaced in
        /// CheckForSpecialProgressionNode; any field still equal to NullObject after Init gets a
        /// warning.
        /// </summary>
        protected ProgressionNode FirstPlantProgressionNode = ProgressionNode.NullObject;
        protected ProgressionNode FirstZombieProgressionNode = ProgressionNode.NullObject;

        protected ProgressionNode FirstZombieEarnedProgressionNode = ProgressionNode.NullObject;
        protected ProgressionNode SecondZombieEarnedProgressionNode = ProgressionNode.NullObject;

        protected ProgressionNode SecondZombieHeroUnlockProgressionNode = ProgressionNode.NullObject;
        protected ProgressionNode ThirdZombieHeroUnlockProgressionNode = ProgressionNode.NullObject;

        protected ProgressionNode ThirdPlantHeroUnlockProgressionNode = ProgressionNode.NullObject;

        /// <summary>
        /// Filled by Init. The FTUE, plant and zombie lists stay separate so each can be searched
        /// for its own current node; AllProgressionNodes holds the three concatenated in that
        /// order.
        /// </summary>
        private readonly List<ProgressionNode> FtueProgressionNodes = new List<ProgressionNode>();
        private readonly List<ProgressionNode> PlantProgressionNodes = new List<ProgressionNode>();
        private readonly List<ProgressionNode> ZombieProgressionNodes = new List<ProgressionNode>();

        private readonly List<ProgressionNode> AllProgressionNodes = new List<ProgressionNode>();

        /// <summary>
        /// Progression names in chain order, one for each config visited.
        /// </summary>
        private readonly List<string> PlantProgressionNames = new List<string>();
        private readonly List<string> ZombieProgressionNames = new List<string>();

        /// <summary>
        /// Must run before any query, because every list starts empty; a second call would append
        /// every node again. The three lists are filled before AllProgressionNodes copies them, and
        /// the warnings run only after all special-node checks are done.
        /// </summary>
        public void Init()
        {
            AddProgressionNodesForProgressionName(FtueProgressionNodes, FTUEProgressionName);
            AddProgressionNodesForProgressionChain(PlantProgressionNodes, PlantProgressionNames, FirstPlantProgressionName);
            AddProgressionNodesForProgressionChain(ZombieProgressionNodes, ZombieProgressionNames, FirstZombieProgressionName);

            AllProgressionNodes.AddRange(FtueProgressionNodes);
            AllProgressionNodes.AddRange(PlantProgressionNodes);
            AllProgressionNodes.AddRange(ZombieProgressionNodes);

            LogNullObjectSpecialProgressionNodes();
        }

        /// <summary>
        /// When the data service has no config for the name, it logs a warning and adds nothing, so
        /// a missing FTUE progression leaves FtueProgressionNodes empty.
        /// </summary>
        private void AddProgressionNodesForProgressionName(ICollection<ProgressionNode> progressionNodes, string progressionName)
        {
            ProgressionConfig progression = ProgressionDataService.GetProgressionConfig(progressionName);

            if (progression == null)
            {
                Logger.LogWarning("PVE", $"No progression by name: {progressionName} found");
                return;
            }

            AddProgressionNodesForProgression(progressionNodes, progressionName, progression);
        }

        /// <summary>
        /// Builds one node per entry in NodeIds, with NodeIndex equal to its position, and flags
        /// the node at Count - 1 as last. Example: three ids give indices 0, 1 and 2, with only
        /// index 2 flagged last.
        /// </summary>
        private void AddProgressionNodesForProgression(ICollection<ProgressionNode> progressionNodes, string progressionName, ProgressionConfig progression)
        {
            for (int i = 0; i < progression.NodeIds.Count; i++)
            {
                bool isLastNodeInProgression = i == progression.NodeIds.Count - 1;
                var node = new ProgressionNode(progressionName, progression.Id, progression.NodeIds[i], i, isLastNodeInProgression);
                progressionNodes.Add(node);
                CheckForSpecialProgressionNode(node);
            }
        }

        /// <summary>
        /// Walks a chain: it adds the name and its nodes, then moves to NextProgression. It stops
        /// when NextProgression is null or empty, or when the next name has no config; only a
        /// missing first config is logged. Nodes of later progressions follow earlier ones, so list
        /// order is chain order.
        /// </summary>
        private void AddProgressionNodesForProgressionChain(ICollection<ProgressionNode> progressionNodes, ICollection<string> progressionNames, string progressionName)
        {
            ProgressionConfig progression = ProgressionDataService.GetProgressionConfig(progressionName);

            if (progression == null)
            {
                Logger.LogWarning("PVE", $"No progression by name: {progressionName} found for beginning of progression chain");
            }

            while (progression != null)
            {
                progressionNames.Add(progressionName);

                AddProgressionNodesForProgression(progressionNodes, progressionName, progression);

                progressionName = progression.NextProgression;
                progression = string.IsNullOrEmpty(progressionName) ? null : ProgressionDataService.GetProgressionConfig(progressionName);
            }
        }

        /// <summary>
        /// The checks are independent, so one node can fill several fields, and a later node with
        /// the same name and index overwrites an earlier match.
        /// </summary>
        private void CheckForSpecialProgressionNode(ProgressionNode progressionNode)
        {
            if (progressionNode.ProgressionName.Equals(FirstPlantProgressionName) &&
                progressionNode.NodeIndex == 0)
            {
                FirstPlantProgressionNode = progressionNode;
            }

            if (progressionNode.ProgressionName.Equals(FirstZombieProgressionName) &&
                progressionNode.NodeIndex == 0)
            {
                FirstZombieProgressionNode = progressionNode;
            }

            if (progressionNode.ProgressionName.Equals(FirstZombieEarnedProgressionName) &&
                progressionNode.NodeIndex == FirstZombieEarnedNodeIndex)
            {
                FirstZombieEarnedProgressionNode = progressionNode;
            }

            if (progressionNode.ProgressionName.Equals(SecondZombieEarnedProgressionName) &&
                progressionNode.NodeIndex == SecondZombieEarnedNodeIndex)
            {
                SecondZombieEarnedProgressionNode = progressionNode;
            }

            if (progressionNode.ProgressionName.Equals(ThirdPlantHeroUnlockProgressionName) &&
                progressionNode.NodeIndex == ThirdPlantHeroUnlockNodeIndex)
            {
                ThirdPlantHeroUnlockProgressionNode = progressionNode;
            }

            if (progressionNode.ProgressionName.Equals(SecondZombieHeroUnlockProgressionName) &&
                progressionNode.NodeIndex == SecondZombieHeroUnlockNodeIndex)
            {
                SecondZombieHeroUnlockProgressionNode = progressionNode;
            }

            if (progressionNode.ProgressionName.Equals(ThirdZombieHeroUnlockProgressionName) &&
                progressionNode.NodeIndex == ThirdZombieHeroUnlockNodeIndex)
            {
                ThirdZombieHeroUnlockProgressionNode = progressionNode;
            }
        }

        /// <summary>
        /// Only logs and changes no state.
        /// </summary>
        private void LogNullObjectSpecialProgressionNodes()
        {
            if (ProgressionNode.NullObject.Equals(FirstPlantProgressionNode))
            {
                LogMissingSpecialProgressionNode(nameof(FirstPlantProgressionNode), FirstPlantProgressionName, 0);
            }

            if (ProgressionNode.NullObject.Equals(FirstZombieProgressionNode))
            {
                LogMissingSpecialProgressionNode(nameof(FirstZombieProgressionNode), FirstZombieProgressionName, 0);
            }

            if (ProgressionNode.NullObject.Equals(FirstZombieEarnedProgressionNode))
            {
                LogMissingSpecialProgressionNode(nameof(FirstZombieEarnedProgressionNode), FirstZombieEarnedProgressionName, FirstZombieEarnedNodeIndex);
            }

            if (ProgressionNode.NullObject.Equals(SecondZombieEarnedProgressionNode))
            {
                LogMissingSpecialProgressionNode(nameof(SecondZombieEarnedProgressionNode), SecondZombieEarnedProgressionName, SecondZombieEarnedNodeIndex);
            }

            if (ProgressionNode.NullObject.Equals(ThirdPlantHeroUnlockProgressionNode))
            {
                LogMissingSpecialProgressionNode("ThirdPlantUnlockProgressionNode",
                    ThirdPlantHeroUnlockProgressionName,
                    ThirdPlantHeroUnlockNodeIndex);
            }

            if (ProgressionNode.NullObject.Equals(SecondZombieHeroUnlockProgressionNode))
            {
                LogMissingSpecialProgressionNode("SecondZombieUnlockProgressionNode",
                    SecondZombieHeroUnlockProgressionName,
                    SecondZombieHeroUnlockNodeIndex);
            }

            if (ProgressionNode.NullObject.Equals(ThirdZombieHeroUnlockProgressionNode))
            {
                LogMissingSpecialProgressionNode("ThirdZombieUnlockProgressionNode",
                    ThirdZombieHeroUnlockProgressionName,
                    ThirdZombieHeroUnlockNodeIndex);
            }
        }

        private void LogMissingSpecialProgressionNode(string colloquialName, string progressionName, int nodeIndex)
        {
            Logger.LogWarning("PVE",
                $"Missing special progression node: {colloquialName} identified by progression name: {progressionName} and node index: {nodeIndex}");
        }

        /// <summary>
        /// These return the internal lists themselves, which stay empty until Init runs.
        /// </summary>
        public IEnumerable<string> GetPlantProgressionNames()
        {
            return PlantProgressionNames;
        }

        public IEnumerable<string> GetZombieProgressionNames()
        {
            return ZombieProgressionNames;
        }

        /// <summary>
        /// Compares the progression name only, so any node of the FTUE progression counts.
        /// </summary>
        public virtual bool InFtueProgression()
        {
            return GameConfig.ProgressionNode.ProgressionName.Equals(FTUEProgressionName);
        }

        /// <summary>
        /// True only at node index 0 of the progression named by FirstZombieProgressionNode; the
        /// name is checked first.
        /// </summary>
        public bool InZombieFtue()
        {
            if (IsInFirstZombieProgressionNode())
            {
                int nodeIndex = GameConfig.ProgressionNode.NodeIndex;
                return 0 == nodeIndex;
            }

            return false;
        }

        private bool IsInFirstZombieProgressionNode()
        {
            return GameConfig.ProgressionNode.ProgressionName.Equals(FirstZombieProgressionNode.ProgressionName);
        }

        /// <summary>
        /// Finds the sibling nodes by name and takes NodeIndex + 1, capped at the last node.
        /// Example: with five nodes, index 1 gives the node at position 2, and index 4 gives node 4
        /// back, so the last node is its own successor. The lookup is by list position, which
        /// matches NodeIndex for nodes built here.
        /// </summary>
        public ProgressionNode GetNextProgressionNode(ProgressionNode progressionNode)
        {
            List<ProgressionNode> progressionNodes = GetProgressionNodesForProgressionName(progressionNode.ProgressionName);

            int indexForFallback = progressionNodes.Count - 1;
            int nextIndex = Math.Min(indexForFallback, progressionNode.NodeIndex + 1);

            ProgressionNode nextNode = progressionNodes[nextIndex];
            return nextNode;
        }

        public bool InPlantProgression(string progressionName)
        {
            return InProgression(PlantProgressionNodes, progressionName);
        }

        /// <summary>
        /// Linear scan that returns true at the first node carrying the name.
        /// </summary>
        private bool InProgression(IEnumerable<ProgressionNode> progressionNodes, string progressionName)
        {
            foreach (ProgressionNode progressionNode in progressionNodes)
            {
                if (progressionNode.ProgressionName.Equals(progressionName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects matching nodes from AllProgressionNodes in list order. When none match, it
        /// builds fresh nodes straight from the config without caching them, so repeat calls
        /// rebuild them and also rerun the special-node checks. For a name with no config, the
        /// result is empty and a warning is logged.
        /// </summary>
        public List<ProgressionNode> GetProgressionNodesForProgressionName(string progressionName)
        {
            var progressionNodes = new List<ProgressionNode>();

            foreach (var node in AllProgressionNodes)
            {
                if (progressionName.Equals(node.ProgressionName))
                {
                    progressionNodes.Add(node);
                }
            }

            if (progressionNodes.Count == 0)
            {
                AddProgressionNodesForProgressionName(progressionNodes, progressionName);
            }

            return progressionNodes;
        }

        /// <summary>
        /// GameConfig stays unchanged only for an empty list, since GetCurrentProgressionNode
        /// otherwise always returns a node.
        /// </summary>
        private void SetGameConfigForProgressionNodes(IEnumerable<ProgressionNode> progressionNodes)
        {
            ProgressionNode currentProgressionNode = GetCurrentProgressionNode(progressionNodes);
            if (currentProgressionNode != null)
            {
                UpdateGameConfigProgressionNode(currentProgressionNode);
            }
        }

        /// <summary>
        /// Returns the enumeration position of the first node with no wins, or -1 when every node
        /// has a win or the list is empty. For the FTUE list the position equals NodeIndex, because
        /// that list comes from a single progression.
        /// </summary>
        private int GetCurrentProgressionIndex(IEnumerable<ProgressionNode> progressionNodes)
        {
            using (IEnumerator<ProgressionNode> it = progressionNodes.GetEnumerator())
            {
                int currentIndex = -1;
                while (it.MoveNext())
                {
                    currentIndex++;

                    ProgressionNode node = it.Current;
                    bool isCurrentNode = IsCurrentNode(node);
                    if (isCurrentNode)
                    {
                        return currentIndex;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first node with no wins. If every node has wins, it returns the last node
        /// visited, and it returns null only for an empty list. Example: plant nodes won, won, won
        /// give the third node, so a finished chain keeps pointing at its final node.
        /// </summary>
        private ProgressionNode GetCurrentProgressionNode(IEnumerable<ProgressionNode> progressionNodes)
        {
            ProgressionNode node = null;

            using (IEnumerator<ProgressionNode> it = progressionNodes.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    node = it.Current;
                    bool isCurrentNode = IsCurrentNode(node);
                    if (isCurrentNode)
                    {
                        return node;
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// A node is current while it has zero wins; losses do not count.
        /// </summary>
        private bool IsCurrentNode(ProgressionNode progressionNode)
        {
            int wins = PvEProgressTracker.GetWins(progressionNode.ProgressionId, progressionNode.NodeIndex);

            bool notCompletedYet = 0 == wins;
            return notCompletedYet;
        }

        private void UpdateGameConfigProgressionNode(ProgressionNode progressionNode)
        {
            GameConfig.ProgressionNode = progressionNode;
        }

        /// <summary>
        /// Each of these setters points GameConfig at the current node of one list.
        /// </summary>
        public void SetGameConfigWithFtueProgression()
        {
            SetGameConfigForProgressionNodes(FtueProgressionNodes);
        }

        public void SetGameConfigForNextZombieProgression()
        {
            SetGameConfigForProgressionNodes(ZombieProgressionNodes);
        }

        public ProgressionNode GetCurrentZombieProgressionNode()
        {
            return GetCurrentProgressionNode(ZombieProgressionNodes);
        }

        public void SetGameConfigForNextPlantProgression()
        {
            SetGameConfigForProgressionNodes(PlantProgressionNodes);
        }

        public ProgressionNode GetCurrentPlantProgressionNode()
        {
            return GetCurrentProgressionNode(PlantProgressionNodes);
        }

        /// <summary>
        /// Maps the current FTUE position to a stage. Example: FTUE nodes 0 and 1 won and node 2
        /// not won gives position 2, which is InDeckbuilderTutorial2 until
        /// HasCompletedDeckbuilderFtue2 is nonzero, and Done after that. Position 0 is always
        /// InNode, and positions past 2 are Done.
        /// </summary>
        public virtual PlantFtueProgress GetPlantFtueProgress()
        {
            int currentFtueProgressionIndex = GetCurrentProgressionIndex(FtueProgressionNodes);

            // -1 means every FTUE node has a win or the list is empty; the third deckbuilder
            // tutorial is then pending unless either tag is positive.
            if (currentFtueProgressionIndex == -1)
            {
                if (UserService.GetTagValue(UserTag.PlayedFirstBattlegroundBattle) > 0)
                {
                    return PlantFtueProgress.Done;
                }
                if (UserService.GetTagValue(UserTag.HasCompletedDeckbuilderFtue3) > 0)
                {
                    return PlantFtueProgress.Done;
                }
                return PlantFtueProgress.InDeckbuilderTutorial3;
            }

            if (currentFtueProgressionIndex == 0)
            {
                return PlantFtueProgress.InNode;
            }

            if (currentFtueProgressionIndex == 1)
            {
                return UserService.GetTagValue(UserTag.HasCompletedDeckbuilderFtue1) == 0
                    ? PlantFtueProgress.InDeckbuilderTutorial1
                    : PlantFtueProgress.Done;
            }

            if (currentFtueProgressionIndex == 2)
            {
                return UserService.GetTagValue(UserTag.HasCompletedDeckbuilderFtue2) == 0
                    ? PlantFtueProgress.InDeckbuilderTutorial2
                    : PlantFtueProgress.Done;
            }

            return PlantFtueProgress.Done;
        }

        public virtual bool HasCompletedPlantFtue()
        {
            return GetPlantFtueProgress() == PlantFtueProgress.Done;
        }

        /// <summary>
        /// The debug flag grants access even before the plant FTUE is done.
        /// </summary>
        public bool HasAccessToLandingScreen()
        {
            return DebugConfig.AlwaysShowReturnToHqButtonOnYouWonSummary || HasCompletedPlantFtue();
        }

        /// <summary>
        /// A null or empty current progression name returns false before any config lookup.
        /// </summary>
        public bool HasNextBattleInCurrentProgression()
        {
            string currentProgressionName = GameConfig.ProgressionNode.ProgressionName;
            return !string.IsNullOrEmpty(currentProgressionName) && HasNextBattleInProgression(currentProgressionName);
        }

        /// <summary>
        /// Takes the node count from the config rather than from the built lists, and returns true
        /// at the first node index with zero wins.
        /// </summary>
        private bool HasNextBattleInProgression(string progressionName)
        {
            ProgressionConfig progression = ProgressionDataService.GetProgressionConfig(progressionName);

            for (int i = 0; i < progression.NodeIds.Count; i++)
            {
                int numberOfWins = PvEProgressTracker.GetWins(progression.Id, i);

                if (numberOfWins == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller's changes alter what every later query
        /// sees.
        /// </summary>
        public List<ProgressionNode> GetAllProgressionNodes()
        {
            return AllProgressionNodes;
        }

        /// <summary>
        /// Still NullObject when node 0 of Campaign_Plant_001 was not found at Init.
        /// </summary>
        public ProgressionNode GetFirstPostFTUENode()
        {
            return FirstPlantProgressionNode;
        }

        /// <summary>
        /// Counts nodes across the FTUE, plant and zombie lists that have at least one win; several
        /// wins on one node still count once.
        /// </summary>
        public int GetAlmanacUnlockCount()
        {
            int almanacUnlocks = 0;

            foreach (var progressionNode in AllProgressionNodes)
            {
                int wins = PvEProgressTracker.GetWins(progressionNode.ProgressionId, progressionNode.NodeIndex);
                if (wins > 0)
                {
                    almanacUnlocks++;
                }
            }

            return almanacUnlocks;
        }

        /// <summary>
        /// The same sum sets the K value choice in UpdatePvEEloExecutable.DetermineKValueForUser.
        /// </summary>
        public virtual int GetCompletedGameCount()
        {
            int completedGameCount = UserService.GetTagValue(UserTag.CumulativeAiCompleted)
                + UserService.GetTagValue(UserTag.LifetimePvpGames);
            return completedGameCount;
        }

        public virtual int GetPvEWonGameCount()
        {
            int completedGameCount = UserService.GetTagValue(UserTag.CumulativeAiWon)
                + UserService.GetTagValue(UserTag.CumulativePvEWon);
            return completedGameCount;
        }

        private bool HasPlayedProgressionNode(ProgressionNode progressionNode)
        {
            int wins = PvEProgressTracker.GetWins(progressionNode.ProgressionId, progressionNode.NodeIndex);
            int losses = PvEProgressTracker.GetLosses(progressionNode.ProgressionId, progressionNode.NodeIndex);

            return (wins > 0 || losses > 0);
        }

        /// <summary>
        /// True when the tag value is below 1, which covers zero and negative values.
        /// </summary>
        private bool CheckForTagNotPresent(UserTag tag)
        {
            return UserService.GetTagValue(tag) < 1;
        }
    }
}
