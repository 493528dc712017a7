/*
 * A view object whose shown health is set directly or changed through animations built from a
 * supplied factory.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface HealthTarget : ViewObject
    {
        void SetHealth(int knownHealth);
        EffectAnimation CreateTakeDamageAnimation(EffectAnimationFactory factory, int damage, int absoluteHealth, bool skipAvatarAnimation);
        EffectAnimation CreateHealAnimation(EffectAnimationFactory factory, int healAmount);
    }
}
