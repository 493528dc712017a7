/*
 * Answers progression questions and sets the game config for the next battle. Progressions are
 * named per faction and made of lists of ProgressionNode. From these it finds the current node for
 * each faction, the first post-FTUE node and the node after a given one. It also reports FTUE
 * standing, completed games, PvE wins and almanac unlocks.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Progression
{
    public interface ProgressionUtility
    {
        void Init();

        IEnumerable<string> GetPlantProgressionNames();
        IEnumerable<string> GetZombieProgressionNames();

        bool InFtueProgression();
        bool InZombieFtue();
        bool InPlantProgression(string progressionName);
        List<ProgressionNode> GetProgressionNodesForProgressionName(string progressionName);
        void SetGameConfigWithFtueProgression();
        void SetGameConfigForNextZombieProgression();
        void SetGameConfigForNextPlantProgression();
        ProgressionNode GetCurrentZombieProgressionNode();
        ProgressionNode GetCurrentPlantProgressionNode();

        PlantFtueProgress GetPlantFtueProgress();

        bool HasCompletedPlantFtue();
        bool HasAccessToLandingScreen();
        bool HasNextBattleInCurrentProgression();
        List<ProgressionNode> GetAllProgressionNodes();
        ProgressionNode GetFirstPostFTUENode();
        int GetAlmanacUnlockCount();
        int GetCompletedGameCount();
        int GetPvEWonGameCount();
        ProgressionNode GetNextProgressionNode(ProgressionNode progressionNode);
    }
}
