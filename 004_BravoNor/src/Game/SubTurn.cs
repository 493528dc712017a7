/*
 * Sub-phases within a turn; None is zero and the default.
 */
namespace BravoNor.Game
{
    public enum SubTurn
    {
        None,
        LocalTargetPhase,
        OpponentTargetPhase,
        LocalSuperblockPhase,
        OpponentSuperblockPhase
    }
}
