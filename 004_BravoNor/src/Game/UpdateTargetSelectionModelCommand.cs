/*
 * Command that refreshes the target selection model's card id from the current input state each
 * time it runs.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class UpdateTargetSelectionModelCommand : HeroesCommand
    {
        [Inject]
        public GameInputState GameInputState { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public TargetSelectionModel TargetSelectionModel { private get; set; }

        public override void Execute()
        {
            TargetSelectionModel.CardId = GetCurrentPrimaryTargetId();
        }

        /// <summary>
        /// The current primary target is returned only in the state for selecting a triggered
        /// effect's secondary target; every other state yields -1.
        /// </summary>
        private int GetCurrentPrimaryTargetId()
        {
            if (GameInputState == GameInputState.SelectTriggeredEffectSecondaryTarget)
            {
                return GameStateUtils.GetCurrentPrimaryTarget();
            }

            return -1;
        }
    }
}
