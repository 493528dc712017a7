namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Lets the target play fighters during the surprise phase.
    /// </summary>
    public class CanPlayFighterInSurprisePhaseEffect : NonBlockingEffect
    {
    }
}
