/*
 * Shows a sun count tied to an entity id, and keeps the visible and hidden available amounts
 * apart. Deductions can hide the amount. Set, reset and deduct changes can each be built as effect
 * animations from a factory.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface SunCountView : ViewObject
    {
        void SetEntityId(int entityId);
        void DeductSun(int amountToDeduct, bool hideAmount);
        void DeductHiddenSun(int amountToDeduct);
        void SetAvailableSun(int amount);
        int GetAvailableSun();
        int GetHiddenAvailableSun();
        void DoIncrementAnimation();
        void DoDecrementAnimation();
        void DoIntro();
        float GetDeductAnimationTime();
        EffectAnimation CreateSetAvailableSunAnimation(EffectAnimationFactory factory, int amountGained, int availableSun);
        EffectAnimation CreateResetAvailableSunAnimation(EffectAnimationFactory factory, int availableSun);
        EffectAnimation CreateDeductSunAnimation(EffectAnimationFactory factory, DebuffInfo info);
    }
}
