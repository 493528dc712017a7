/*
 * Vertical anchor for one-time effects, which adds one side per faction to the X choices.
 */
namespace BravoNor.Game
{
    public enum OneTimeEffectAnchorTypeY
    {
        PlayedPosition,
        MiddleScreenPosition,
        PlantSide,
        ZombieSide,
    }
}
