/*
 * Signal carrying a float progress value for the AI indicator.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class AiProgressUpdatedSignal : Signal<float> { }
}
