/*
 * Declares a view that plays intro and outro transitions, exposes a Signal for the completion of
 * each, and answers whether unused resources should be unloaded.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public interface ScreenTransitionView
    {
        Signal GetIntroCompleteSignal();
        Signal GetOutroCompleteSignal();
        void PlayIntro();
        void PlayOutro();
        bool ShouldUnloadUnusedResources();
    }
}
