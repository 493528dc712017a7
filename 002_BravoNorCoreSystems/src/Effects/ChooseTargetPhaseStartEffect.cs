using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Opens a choose-target phase; the record ChooseTargetPhaseStartRecord tells of it.
    /// </summary>
    public class ChooseTargetPhaseStartEffect : PhaseEffect<ChooseTargetPhaseStartRecord>
    {
    }
}
