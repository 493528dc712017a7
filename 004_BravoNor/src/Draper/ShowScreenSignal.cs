/*
 * Carries the argument of a native ad's OpenScreen action as a string.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Draper
{
    public class ShowScreenSignal : Signal<string>
    {}
}
