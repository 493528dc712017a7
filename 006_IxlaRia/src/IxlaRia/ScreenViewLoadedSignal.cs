/*
 * Signal carrying the ScreenView that ScreenLoader has just loaded.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class ScreenViewLoadedSignal : Signal<ScreenView> { }
}
