using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Utilities
{
    public class GameStateUtils
    {
        [Inject]
        public History History { private get; set; }

        /// <summary>
        /// The game is over once a player has lost, that is once the history holds a LoseRecord.
        /// </summary>
        public bool IsGameOver()
        {
            foreach (Record record in History.GetRecords())
            {
                if (record is LoseRecord)
                {
                    return true;
                }
            }
            return false;
        }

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
