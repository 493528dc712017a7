/*
 * Declares a card frame's display contract. It covers initial attack, health and sun cost, and
 * changes by amount through damage, healing, buffs and sun-cost deltas. It also covers visibility
 * states from hand and facedown to inspection and death, ability sprites, and setup from sprite
 * data or an EntityState.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public interface CardFrameView : MecanimControlledView, ViewObject
    {
        void SetInitialAttack(int attack);

        void HideAttack();

        void ShowAttack();

        /// <summary>
        /// IsAttackVisible is read-only; toggle attack visibility through HideAttack and
        /// ShowAttack.
        /// </summary>
        bool IsAttackVisible { get; }

        void SetInitialHealth(int health);

        void SetSunCost(int sunCost);

        void HandlePlayedToBoard();

        void ResetState();

        void TakeDamage(int damage);

        void BuffHealth(int healthDelta);

        void BuffAttack(int attackDelta);

        void ModifySunCost(int sunCostDelta);

        void Hide();

        void ShowInHand();

        void ShowFacedown();

        void ShowForInspection();

        void Reveal();

        void Die();

        void CardReveal();

        void SetTextElementVisibility(bool visible, bool lockVisibility);

        /// <summary>
        /// HealDamage takes an amount to heal, while SetHealth below takes an absolute known
        /// health, so do not pass a change amount to SetHealth.
        /// </summary>
        void HealDamage(int healAmount);

        void SetHealth(int knownHealth);

        void SetColor(CardColor color);

        /// <summary>
        /// Attack and health sprites are added and removed per SpecialAbilityType, through matching
        /// Add and Remove pairs.
        /// </summary>
        void AddAttackSprite(SpecialAbilityType attackType);

        void RemoveAttackSprite(SpecialAbilityType attackType);

        void AddHealthSprite(SpecialAbilityType healthType);

        void RemoveHealthSprite(SpecialAbilityType healthType);

        void SetTriggeredIconActive(bool active);

        void RefreshTriggeredIcon();

        void SetGroundSprite(LaneType laneType);

        void SetFrameSprites(CardFrameSpriteData data);

        void SetDataFromState(EntityState state);
    }
}
