/*
 * Tracks which special abilities are enabled for a card's attack and health icons, and swaps each
 * icon's sprite to match; it also holds the on/off state of a separate triggered marker. Adding or
 * removing an ability updates that stat's list, then recomputes the stat's sprite from the list
 * size: none gives the basic sprite, one gives that ability's own sprite, and more gives a
 * combined sprite. The triggered marker keeps a desired state apart from its actual visibility, so
 * a caller can hide it and later restore the stored state with RefreshTriggeredIcon. A renderer or
 * marker passed as null turns the matching operations into no-ops.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardFrameIconView
    {
        private readonly SpriteRenderer AttackSpriteRenderer;
        private readonly SpriteRenderer HealthSpriteRenderer;
        private readonly GameObject TriggeredSprite;
        private readonly CardFrameIconSprites IconSprites;

        /// <summary>
        /// These lists act as sets: Add checks Contains first, so enabling the same ability twice
        /// still counts once, and a single Remove clears it.
        /// </summary>
        private readonly List<SpecialAbilityType> AttackSpritesEnabled = new List<SpecialAbilityType>();
        private readonly List<SpecialAbilityType> HealthSpritesEnabled = new List<SpecialAbilityType>();

        /// <summary>
        /// Desired state of the triggered marker; it reaches the GameObject only when
        /// RefreshTriggeredIcon runs.
        /// </summary>
        private bool IsTriggeredIconEnabled;

        public CardFrameIconView(SpriteRenderer attackSprite, SpriteRenderer healthSprite, GameObject triggeredSprite, CardFrameIconSprites iconSprites)
        {
            AttackSpriteRenderer = attackSprite;
            HealthSpriteRenderer = healthSprite;
            TriggeredSprite = triggeredSprite;
            IconSprites = iconSprites;
        }

        public void SetTriggeredIconActive(bool isActive)
        {
            IsTriggeredIconEnabled = isActive;
        }

        public void RefreshTriggeredIcon()
        {
            SetTriggeredIconVisible(IsTriggeredIconEnabled);
        }

        /// <summary>
        /// Applies visibility directly without touching IsTriggeredIconEnabled, so a temporary hide
        /// does not lose the stored state.
        /// </summary>
        public void SetTriggeredIconVisible(bool isActive)
        {
            if (TriggeredSprite != null)
            {
                TriggeredSprite.SetActive(isActive);
            }
        }

        /// <summary>
        /// The two checks route an ability independently: one that matches both goes into both
        /// lists, and one that matches neither is ignored.
        /// </summary>
        public void AddSpecialAbilitySprite(SpecialAbilityType abilityType)
        {
            var isAttackType = CardViewIconUtils.IsAttackTypeSprite(abilityType);
            if (isAttackType)
            {
                AddAttackSprite(abilityType);
            }

            var isHealthType = CardViewIconUtils.IsHealthTypeSprite(abilityType);
            if (isHealthType)
            {
                AddHealthSprite(abilityType);
            }
        }

        public void AddAttackSprite(SpecialAbilityType attackType)
        {
            // Without a renderer the list is left untouched as well, so nothing is recorded for a
            // later refresh.
            if (AttackSpriteRenderer == null)
            {
                return;
            }

            if (!AttackSpritesEnabled.Contains(attackType))
            {
                AttackSpritesEnabled.Add(attackType);
            }
            RefreshAttackSprite();
        }

        public void RemoveAttackSprite(SpecialAbilityType attackType)
        {
            if (AttackSpriteRenderer == null)
            {
                return;
            }
            AttackSpritesEnabled.Remove(attackType);
            RefreshAttackSprite();
        }

        /// <summary>
        /// The sprite is picked from the list count. Example: Deadly alone shows DeadlySprite;
        /// Deadly plus Frenzy shows MultiSprite; removing Frenzy goes back to DeadlySprite.
        /// </summary>
        private void RefreshAttackSprite()
        {
            if (AttackSpritesEnabled.Count == 0)
            {
                AttackSpriteRenderer.sprite = IconSprites.BasicAttackSprite;
                return;
            }
            
            if (AttackSpritesEnabled.Count == 1)
            {
                // An ability not named in these cases leaves the previous sprite in place.
                switch (AttackSpritesEnabled[0])
                {
                    case SpecialAbilityType.Deadly: AttackSpriteRenderer.sprite = IconSprites.DeadlySprite; break;
                    case SpecialAbilityType.Frenzy: AttackSpriteRenderer.sprite = IconSprites.FrenzySprite; break;
                    case SpecialAbilityType.Strikethrough: AttackSpriteRenderer.sprite = IconSprites.StrikethroughSprite; break;
                    case SpecialAbilityType.Truestrike: AttackSpriteRenderer.sprite = IconSprites.TruestrikeSprite; break;
                    case SpecialAbilityType.Ambush: AttackSpriteRenderer.sprite = IconSprites.AmbushSprite; break;
                }
                return;
            }
            
            AttackSpriteRenderer.sprite = IconSprites.MultiSprite;
        }

        public void AddHealthSprite(SpecialAbilityType healthType)
        {
            if (HealthSpriteRenderer == null)
            {
                return;
            }

            if (!HealthSpritesEnabled.Contains(healthType))
            {
                HealthSpritesEnabled.Add(healthType);
            }
            RefreshHealthSprite();
        }

        public void RemoveHealthSprite(SpecialAbilityType healthType)
        {
            if (HealthSpriteRenderer == null)
            {
                return;
            }

            HealthSpritesEnabled.Remove(healthType);
            RefreshHealthSprite();
        }

        private void RefreshHealthSprite()
        {
            if (HealthSpritesEnabled.Count == 0)
            {
                HealthSpriteRenderer.sprite = IconSprites.BasicHealthSprite;
                return;
            }
            
            if (HealthSpritesEnabled.Count == 1)
            {
                switch (HealthSpritesEnabled[0])
                {
                    case SpecialAbilityType.Armor: HealthSpriteRenderer.sprite = IconSprites.ArmorSprite; break;
                    case SpecialAbilityType.Unhurtable: HealthSpriteRenderer.sprite = IconSprites.UnhurtableSprite; break;
                }
                return;
            }
            
            // With two or more health abilities the Unhurtable sprite is shown, rather than a
            // separate combined sprite.
            HealthSpriteRenderer.sprite = IconSprites.UnhurtableSprite;
        }

        public void ClearAllEnabledHealthSprites()
        {
            if (HealthSpriteRenderer == null)
            {
                return;
            }

            HealthSpritesEnabled.Clear();
            RefreshHealthSprite();
        }

        /// <summary>
        /// The clear methods reset a stat to its basic sprite before the icons are rebuilt from a
        /// new ability list.
        /// </summary>
        public void ClearAllEnabledAttackSprites()
        {
            if (AttackSpriteRenderer == null)
            {
                return;
            }

            AttackSpritesEnabled.Clear();
            RefreshAttackSprite();
        }
    }
}
