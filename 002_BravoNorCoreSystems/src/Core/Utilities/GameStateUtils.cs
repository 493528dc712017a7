using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    public class GameStateUtils
    {
        /// <summary>
        /// True for the three steps of a choose-target phase: its start, the blocking choice and
        /// its end.
        /// </summary>
        public bool IsEffectChooseTargetPhase(Effect effect)
        {
            return effect is ChooseTargetPhaseStartEffect
                || effect is ChooseTargetBlockingEffect
                || effect is ChooseTargetPhaseEndEffect;
        }
    }
}
