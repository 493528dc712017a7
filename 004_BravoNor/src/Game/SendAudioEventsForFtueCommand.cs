/*
 * Does nothing outside the FTUE progression. Inside it, the command gathers the current node, both
 * hero ids, the player's faction and the node's plant board name, and passes them to the
 * player-selection sound sender.
 */
using BravoNor.Core.Data;
using BravoNor.Progression;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class SendAudioEventsForFtueCommand : TimedCommand
    {
        [Inject]
        public PlayerSelectionSoundEffectSender PlayerSelectionSoundSender { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber Graboid { private get; set; }

        [Inject]
        public GameConfigUtils GameConfigUtils { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        protected override void OnExecute()
        {
            var inFtueProgression = ProgressionUtility.InFtueProgression();

            if (!inFtueProgression)
            {
                return;
            }

            SendAudioEvents();
        }

        private void SendAudioEvents()
        {
            var node = Graboid.GrabCurrentConfig();
            var playerHeroId = GameConfigUtils.GetPlayerHeroId();
            var opponentHeroId = GameConfigUtils.GetOpponentHeroId();
            var faction = GameConfig.PlayerSelectionData.Faction;
            // The plant board name is sent whatever faction the player chose.
            var plantBoardName = node.BoardConfig.PlantsBoardName;

            PlayerSelectionSoundSender.SendPlayerSelectionSoundEvents(playerHeroId, opponentHeroId, node.Id, faction, plantBoardName);
        }
    }
}
