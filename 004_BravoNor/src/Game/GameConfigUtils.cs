/*
 * Answers match questions from GameConfig, the current node config and progression state: which
 * hero each side uses, and whether the local player may concede.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Progression;

namespace BravoNor.Game
{
    public class GameConfigUtils
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber CurrentNodeConfigGrabber { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        public virtual string GetPlayerHeroId()
        {
            PlayerSelectionData selectionData = GameConfig.PlayerSelectionData;
            NodeConfig nodeConfig = CurrentNodeConfigGrabber.GrabCurrentConfig();
            PlayerConfig configData = nodeConfig == null ? null : nodeConfig.PlayerConfig;
            return FindHeroId(selectionData, configData);
        }

        public virtual string GetOpponentHeroId()
        {
            PlayerSelectionData selectionData = GameConfig.OpponentSelectionData;
            // Like GetPlayerHeroId this checks for a null node config before reading
            // OpponentConfig.
            NodeConfig nodeConfig = CurrentNodeConfigGrabber.GrabCurrentConfig();
            PlayerConfig configData = nodeConfig == null ? null : nodeConfig.OpponentConfig;
            return FindHeroId(selectionData, configData);
        }

        private string FindHeroId(PlayerSelectionData selectionData, PlayerConfig configData)
        {
            // A non-empty selected hero wins; otherwise it falls back to the node's hero, or to
            // null when there is no node config. For example, a selection of "" with a node hero
            // of X gives X.
            return string.IsNullOrEmpty(selectionData.HeroId) ? configData == null ? null : configData.HeroId : selectionData.HeroId;
        }

        public bool CanConcede()
        {
            // Order matters here. An in-progress PvP match allows conceding even during FTUE
            // progression, then the plant FTUE and zombie FTUE forbid it, and any other match
            // allows it only while a game is in progress. A PvP match that is not in progress
            // falls through to these checks and ends with false.
            if (IsPlayingPvp())
            {
                return true;
            }
            if (IsPlayingPlantFtue())
            {
                return false;
            }
            if (IsPlayingZombieFtue())
            {
                return false;
            }
            return GameConfig.IsGameInProgress;
        }

        private bool IsPlayingPvp()
        {
            return GameConfig.IsGameInProgress && MatchType.IsPvp();
        }

        private bool IsPlayingPlantFtue()
        {
            return ProgressionUtility.InFtueProgression();
        }

        private bool IsPlayingZombieFtue()
        {
            // Being in the zombie FTUE forbids conceding only when the local player also chose
            // zombies.
            bool iAmInZombieFtue = ProgressionUtility.InZombieFtue();
            bool zombiesWereChosen = GameConfig.LocalPlayerChoseZombies();
            return iAmInZombieFtue && zombiesWereChosen;
        }
    }
}
