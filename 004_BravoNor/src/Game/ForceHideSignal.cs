/*
 * Parameterless signal: NarrativeForceHideViewMediator dispatches it and
 * NarrativeDismisserMediator hides its cutscene on it.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class ForceHideSignal : Signal
    {
    }
}
