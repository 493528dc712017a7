/*
 * The game phases, from start through the main phases and combat to game end, plus mulligan.
 */
namespace BravoNor.Game
{
    public enum Turn
    {
        StartingPhase,
        ZombieMainPhase,
        PlantMainPhase,
        ZombieSurprisePhase,
        CombatPhase,
        GameDonePhase,
        MulliganPhase
    };
}
