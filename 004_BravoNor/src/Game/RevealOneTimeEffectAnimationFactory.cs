/*
 * Builds a reveal one-time effect animation from an effect animation factory.
 */
namespace BravoNor.Game
{
    public interface RevealOneTimeEffectAnimationFactory
    {
        RevealOneTimeEffectAnimation CreateAnimation(EffectAnimationFactory factory);
    }
}
