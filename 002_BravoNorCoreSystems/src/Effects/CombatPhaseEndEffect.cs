using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Closes the combat phase once every lane has fought.
    /// </summary>
    public class CombatPhaseEndEffect : PhaseEffect<CombatPhaseEndRecord>
    {
    }
}
