/*
 * Declares an empty signal and a command that resets the funnel tracker's progress when executed.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor.Progression
{
    public class ResetFunnelProgressSignal : Signal{}

    public class ResetFunnelProgressCommand : HeroesCommand
    {
        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public override void Execute()
        {
            FunnelProgressTracker.ResetProgress();
        }
    }
}
