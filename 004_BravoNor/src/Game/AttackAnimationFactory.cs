/*
 * Declares creating attack animations from a source card, damage and effect factory, and block
 * animations, which take no damage value.
 */
namespace BravoNor.Game
{
    public interface AttackAnimationFactory
    {
        AttackAnimation CreateAttackAnimation(
            CardView source,
            int damage,
            EffectAnimationFactory factory);

        AttackAnimation CreateBlockAnimation(
            CardView source,
            EffectAnimationFactory factory);
    }
}
