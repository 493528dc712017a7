/*
 * Non-blocking effect with no state of its own to copy or reset.
 */
namespace BravoNor.Engine.Effects
{
    public class SuperblockPhaseEndEffect : NonBlockingEffect
    {
    }
}
