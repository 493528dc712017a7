/*
 * Blocking effect that adds nothing to BlockingEffect.
 */
namespace BravoNor.Engine.Effects
{
    public class SurprisePhaseBlockingEffect : BlockingEffect
    {
    }
}
