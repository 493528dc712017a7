/*
 * Declares a card's animated avatar, which inherits the precaching, Mecanim-controlled and
 * view-object contracts. It plays state animations such as idle, damage, death, hide and
 * inspection, and sets idle and attack speeds. It exposes factories for attack, buff, ability,
 * effect and persistent visuals.
 */
using BravoNor.Common;
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public interface CardAvatarView : PrecacheableResource, MecanimControlledView, ViewObject
    {
        void ResetState();
        void HandlePlayedToBoard();

        void PlayIdle();
        void TakeDamage();
        void Die();
        void Hide();
        void ShowForInspection();

        void SetIdleSpeed(float speed);
        void SetAttackSpeed(float speed);

        void PositionAsOneTimeEffect(bool isLocalPlayerPlants);

        bool IsBidirectionAbilityAnimation();

        /// <summary>
        /// The Signal carries AnimationEventData. GetEventIdForRequiredEvent returns an int id of
        /// the same kind that the effect and persistent visual factory getters take alongside the
        /// type.
        /// </summary>
        Signal<AnimationEventData> GetAnimationEventSignal();

        int GetEventIdForRequiredEvent(AnimationEventType type);

        AttackAnimationFactory GetAttackAnimationFactory();

        BuffAnimationFactory GetBuffAnimationFactory();

        RemoveGrantAbilityAnimationFactory GetRemoveGrantAbilityAnimationFactory();

        EffectVisualFactory GetEffectVisualFactory(AnimationEventType type, int eventId);

        PersistentVisualFactory GetPersistentVisualFactory(AnimationEventType type, int eventId);

        Colorizer GetColorizer();

        string GetPrefabPath();
    }
}
