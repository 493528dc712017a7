/*
 * Defines the visual effect kinds, of which there is only Slow, and an effect with show, hide,
 * destroy, an active check, and a settable OnDestroy action.
 */
using System;

namespace BravoNor.Game
{
    public enum CardVisualEffectType
    {
        Slow
    }

    public interface CardVisualEffect
    {
        CardVisualEffectType GetVisualEffectType();
        void Show();
        void Hide();
        void Destroy();
        bool GetIsActive();
        Action OnDestroy { get; set; }
    }
}
