/*
 * Declares a card screen controller with methods for several steps. It receives its view, owning
 * view and config. It runs extra resource loads that report completion through a caller-supplied
 * Signal. It also takes notifications for becoming visible, becoming interactive, and being
 * removed.
 */
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor
{
    public interface CardScreenController
    {
        void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView, CardScreenConfig config);
        void PerformAdditionalResourceLoadsAndSignalWhenDone(Signal onDeckEditorLoadedSignal);
        void OnFullyLoadedAndVisible();
        void OnScreenInteractive();
        void OnRemove();
    }
}
