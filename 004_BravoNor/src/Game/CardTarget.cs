/*
 * Declares a card target that combines the ability-grant, health and view-object contracts. It
 * builds buff, move, slow and gravestone animations, each from an EffectAnimationFactory.
 */
using BravoNor.Engine;

namespace BravoNor.Game
{
    public interface CardTarget : AbilityGrantableTarget, HealthTarget, ViewObject
    {
        /// <summary>
        /// Unlike BuffAnimationFactory.CreateBuffAnimation, this takes no CardView argument.
        /// </summary>
        EffectAnimation CreateBuffAnimation(
            EffectAnimationFactory factory,
            LocalCardChecker localCardChecker,
            int attackDelta,
            int healthDelta);

        /// <summary>
        /// Takes the target and old lane ids plus the order within the new lane.
        /// </summary>
        EffectAnimation CreateMoveCardAnimation(
            EffectAnimationFactory factory,
            int targetLaneId,
            int oldLaneId,
            int orderInNewLane);

        EffectAnimation CreateSlowAnimation(
            EffectAnimationFactory factory);

        EffectAnimation CreateTurnIntoGravestoneAnimation(
            EffectAnimationFactory factory,
            EntityState cardState);
    }
}
