/*
 * Receives the current phase, as a Turn value, to display.
 */
using BravoNor.Engine;

namespace BravoNor.Game
{
    public interface PhaseIndicatorView
    {
        void SetPhase(Turn newPhase);
    }
}
