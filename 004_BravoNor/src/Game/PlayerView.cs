/*
 * Gathers what a player's side exposes. It is a positioned, targetable health target that can be
 * granted abilities, and it hands out its HeroView and LifeView. Its reaction calls overlap with
 * HeroView's. Changes to sun and to the meter are returned as effect animations built from a
 * supplied factory.
 */
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
    public interface PlayerView : PositionedTarget, AbilityGrantableTarget, HealthTarget, PlayerTarget, TargetableViewObject, ViewObject
    {
        HeroView GetHeroView();
        void HandleLose();
        void HandleWin();
        void SetIdle(IdleType idleType);
        void HeadNod();
        void Celebrate();
        void Whoa();
        void PrimaryPowerActivate();
        void SecondaryPowerActivate();
        int GetPlayerId();
        void SetData(Entity playerEntity);
        bool IsLocal();
        LifeView GetLifeView();
        EffectAnimation CreateGainSunAnimation(EffectAnimationFactory factory, int amountGained, int availableSun);
        EffectAnimation CreateResetSunAnimation(EffectAnimationFactory factory, int availableSun);
        EffectAnimation CreateDeductSunAnimation(EffectAnimationFactory factory, DebuffInfo info);

        void SetNextMeterValue(int meterValue);
        EffectAnimation CreateChargeMeterAnimation(EffectAnimationFactory factory, int meterValue);
        EffectAnimation CreateActivateMeterAnimation(EffectAnimationFactory factory);
    }
}
