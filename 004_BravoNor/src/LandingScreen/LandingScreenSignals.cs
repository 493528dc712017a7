/*
 * Parameterless signals for showing the landing screen, starting its event chain, and switching
 * the arena between locked and unlocked.
 */
using strange.extensions.signal.impl;

namespace BravoNor.LandingScreen
{
    public class ShowLandingScreenSignal : Signal
    {
    }

    public class LandingScreenStartSignal : Signal
    {
    }

    public class ShowArenaAsLockedSignal : Signal
    {
    }

    public class ShowArenaAsUnlockedSignal : Signal
    {
    }
}
