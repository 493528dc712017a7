namespace BravoNor.Game
{
    /// <summary>
    /// The draw animation of the opening hand shown in the mulligan.
    /// </summary>
    public interface DrawCardForMulliganAnimationFactory : DrawCardAnimationFactory
    {
    }
}
