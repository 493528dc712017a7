using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Closes a choose-target phase; the record ChooseTargetPhaseEndRecord tells of it.
    /// </summary>
    public class ChooseTargetPhaseEndEffect : PhaseEffect<ChooseTargetPhaseEndRecord>
    {
    }
}
