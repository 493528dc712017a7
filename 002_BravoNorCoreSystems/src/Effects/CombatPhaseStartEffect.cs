using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Opens the combat phase, in which every lane fights in combat order.
    /// </summary>
    public class CombatPhaseStartEffect : PhaseEffect<CombatPhaseStartRecord>
    {
    }
}
