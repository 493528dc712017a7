/*
 * Dispatches DeactivateHighlightSignal only while the input state is choosing a target for a card
 * being played; in any other state it does nothing.
 */
using BravoNor.Application;

namespace BravoNor.Game {
    public class DeactivatePlayTargetHighlightsCommand : HeroesCommand {

        [Inject]
        public GameInputState GameInputState { private get; set; }

        [Inject]
        public DeactivateHighlightSignal DeactivateHighlightSignal { private get; set; }

        public override void Execute() {
            if (GameInputStateUtils.IsChooseTargetForPlayCardState(GameInputState)) {
                DeactivateHighlightSignal.Dispatch();
            }
        }
    }
}
