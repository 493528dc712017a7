/*
 * Clears highlight state in one step. It dispatches the general and playable highlight
 * deactivation signals, resets the hovered-item tracker, and finally dispatches the target tooltip
 * hint deactivation signal.
 */
using BravoNor.Application;

namespace BravoNor.Game {
	public class DeactivateHighlightsCommand : HeroesCommand {
        [Inject]
        public DeactivateHighlightSignal DeactivateHighlightSignal { private get; set; }

        [Inject]
        public DeactivatePlayableHighlightSignal DeactivatePlayableHighlightSignal { private get; set; }

        [Inject]
        public DeactivateTargetToolTipHintSignal DeactivateTargetToolTipHintSignal { private get; set; }

		[Inject]
		public HoveredOverItemTracker HoveredOverItemTracker { private get; set; }

        public override void Execute() {
            DeactivateHighlightSignal.Dispatch();
            DeactivatePlayableHighlightSignal.Dispatch();
			HoveredOverItemTracker.Reset();
            DeactivateTargetToolTipHintSignal.Dispatch();
        }
    }
}
