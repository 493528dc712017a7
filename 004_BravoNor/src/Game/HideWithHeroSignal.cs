/*
 * Signal carrying a flag that hides (true) or shows (false) hero-linked views.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class HideWithHeroSignal : Signal<bool>
    {}
}
