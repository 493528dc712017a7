/*
 * Strange command whose execution asks the injected transition view factory to set up its default
 * transition views.
 */
using BravoNor.Application;

namespace BravoNor.Common {
    using strange.extensions.context.api;

    public class MapDefaultTransitionsCommand : TimedCommand {
        [Inject]
        public ScreenTransitionViewFactory ScreenTransitionViewFactory { private get; set; }

        protected override void OnExecute() {
            ScreenTransitionViewFactory.MapDefaultTransitions();
        }
    }
}
