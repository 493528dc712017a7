/*
 * Signal carrying whether the AI progress indicator should be shown.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class ShowAiProgressIndicatorSignal : Signal<bool> { }
}
