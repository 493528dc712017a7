/*
 * Declares the signal that opens a screen, which carries a prefab path, and the parameterless
 * signal announcing that a screen has become visible.
 */
using strange.extensions.signal.impl;

namespace BravoNor.SettingsScreen
{
    public class ShowScreenSignal : Signal<string>
    {
    }
    
    public class ScreenIsVisibleSignal : Signal
    {
    }
}
