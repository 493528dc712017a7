/*
 * Exposes show and hide, plus a parameterless signal that listeners can subscribe to.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public interface GravestoneView : ViewObject
    {
        void Show();
        void Hide();
        Signal GetStartRevealSignal();
    }
}
