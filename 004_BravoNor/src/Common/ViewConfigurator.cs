/*
 * Answers two view-state questions: whether a game is in progress, taken from the injected
 * GameConfig, and whether packs are opening, taken from the PackOpening field.
 */
using BravoNor.Game;

namespace BravoNor.Common
{
    public class ViewConfigurator
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        public bool IsInGame()
        {
            return GameConfig.IsGameInProgress;
        }

        public bool IsOpeningPacks()
        {
            return PackOpening;
        }

        /// <summary>
        /// Public and set directly by callers. IsOpeningPacks only reads it.
        /// </summary>
        public bool PackOpening;
    }
}
