/*
 * Sets up the game configuration for an automated game from the injected start request, then
 * signals that the automated game should start. The local player is marked as AI.
 */
using BravoNor.Application;
using BravoNor.Game;
using BravoNor.Cheats;
using BravoNor.Progression;

namespace BravoNor.AutomationServer
{
    public class PlayAutomatedGameCommand : HeroesCommand
    {
        [Inject]
        public AutomationStartGameRequest AutomationStartGameRequest { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public StartAutomatedGameSignal StartAutomatedGameSignal { private get; set; }

        /// <summary>
        /// The progression node is built from the request's ids with fixed middle arguments. The
        /// start signal is dispatched last, so listeners see the updated configuration.
        /// </summary>
        public override void Execute()
        {
            GameConfig.ProgressionNode = new ProgressionNode(
                AutomationStartGameRequest.ProgressionId,
                -2,
                AutomationStartGameRequest.NodeId,
                0,
                false);
            GameConfig.PlayerSelectionData.PlayerId = "10"; //AI

            GameConfig.LocalPlayerIsAI = true;

            StartAutomatedGameSignal.Dispatch();
        }
    }
}
