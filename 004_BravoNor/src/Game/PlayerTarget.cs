/*
 * A health target that can be granted abilities and animates block changes from a remaining count.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface PlayerTarget : AbilityGrantableTarget, HealthTarget, ViewObject
    {
        EffectAnimation CreateBlockAnimation(EffectAnimationFactory factory, int blocksRemaining);
        void ResetBlockMeterStateForNextAnimation(int meterValue);
    }
}
