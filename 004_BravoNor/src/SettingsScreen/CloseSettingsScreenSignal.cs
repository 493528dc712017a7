/*
 * A parameterless signal that SettingsScreenViewMediator listens to in order to close the settings
 * screen.
 */
using strange.extensions.signal.impl;

namespace BravoNor.SettingsScreen
{
    public class CloseSettingsScreenSignal : Signal
    {
    }
}
