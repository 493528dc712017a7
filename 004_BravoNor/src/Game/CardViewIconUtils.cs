/*
 * Maps card abilities to icon sprite types and FX prefab paths. The static helpers classify
 * SpecialAbilityType values as attack or health icons and translate five GrantableAbilityType
 * values into sprite types, falling back to None. The instance methods inspect an Entity's
 * components and grantable abilities to list the health and attack sprites a card shows, decide
 * whether the triggered-ability icon appears, and turn a sprite type into its FX prefab path. A
 * null card yields false or an empty list.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardViewIconUtils
    {
        public static bool IsAttackTypeSprite(SpecialAbilityType spriteType)
        {
            // Savaged counts as an attack sprite, matching what GetCardBaseAttackSpriteType can
            // add, though GetPrefabPathForCardBaseSpriteType returns an empty string for it.
            return spriteType == SpecialAbilityType.Deadly
                   || spriteType == SpecialAbilityType.Frenzy
                   || spriteType == SpecialAbilityType.Strikethrough
                   || spriteType == SpecialAbilityType.Truestrike
                   || spriteType == SpecialAbilityType.Savaged;
        }

        public static bool IsHealthTypeSprite(SpecialAbilityType spriteType)
        {
            // Armor has no case in the grantable mapping below; it comes only from the Armor
            // component in GetCardBaseHealthSpriteType.
            return spriteType == SpecialAbilityType.Unhurtable
                   || spriteType == SpecialAbilityType.Armor;
        }

        public static SpecialAbilityType GetSpriteTypeFromGrantableAbilityType(GrantableAbilityType abilityType)
        {
            // Only Deadly, Frenzy, Strikethrough, Truestrike and Unhurtable map across; every
            // other value becomes None.
            switch (abilityType)
            {
                case GrantableAbilityType.Deadly:
                    return SpecialAbilityType.Deadly;
                case GrantableAbilityType.Frenzy:
                    return SpecialAbilityType.Frenzy;
                case GrantableAbilityType.Strikethrough:
                    return SpecialAbilityType.Strikethrough;
                case GrantableAbilityType.Truestrike:
                    return SpecialAbilityType.Truestrike;
                case GrantableAbilityType.Unhurtable:
                    return SpecialAbilityType.Unhurtable;
                default:
                    return SpecialAbilityType.None;
            }
        }

        public bool GetEnableTriggeredIcon(Entity card)
        {
            // True when the card has a ShowTriggeredIcon component whose NamedAbilities list is
            // empty or contains Unnamed.
            return card != null && HasNamedTriggeredAbility(card, NamedTriggeredAbility.Unnamed);
        }

        /// <summary>
        /// Check whether the card is invincible/armored and return the sprite accordingly.
        /// </summary>
        public List<SpecialAbilityType> GetCardBaseHealthSpriteType(Entity card)
        {
            // Order is Unhurtable, then Armor. A card with both yields [Unhurtable, Armor], and a
            // null card or one with neither yields an empty list, never null.
            List<SpecialAbilityType> spriteTypes = new List<SpecialAbilityType>();
            if (card != null)
            {
                if (card.HasGrantableAbility<DamageImmunity>())
                {
                    spriteTypes.Add(SpecialAbilityType.Unhurtable);
                }

                if (card.HasComponent<Armor>())
                {
                    spriteTypes.Add(SpecialAbilityType.Armor);
                }
            }

            return spriteTypes;
        }

        public List<SpecialAbilityType> GetCardBaseAttackSpriteType(Entity card)
        {
            // Order follows the checks: Truestrike, Deadly, Frenzy, Strikethrough, then Savaged
            // for an Upgradeable named trigger. Example: a card with Frenzy and Deadly gives
            // [Deadly, Frenzy].
            List<SpecialAbilityType> spriteTypes = new List<SpecialAbilityType>();
            if (card != null)
            {
                if (card.HasGrantableAbility<Truestrike>())
                {
                    spriteTypes.Add(SpecialAbilityType.Truestrike);
                }

                if (card.HasGrantableAbility<Deadly>())
                {
                    spriteTypes.Add(SpecialAbilityType.Deadly);
                }

                if (card.HasGrantableAbility<Frenzy>())
                {
                    spriteTypes.Add(SpecialAbilityType.Frenzy);
                }

                if (card.HasGrantableAbility<Strikethrough>())
                {
                    spriteTypes.Add(SpecialAbilityType.Strikethrough);
                }

                if (HasNamedTriggeredAbility(card, NamedTriggeredAbility.Upgradeable))
                {
                    spriteTypes.Add(SpecialAbilityType.Savaged);
                }
            }

            return spriteTypes;
        }

        /// <summary>
        /// Returns the background prefab path for a given sprite type.
        /// </summary>
        public string GetPrefabPathForCardBaseSpriteType(SpecialAbilityType spriteType)
        {
            // Savaged, None and any other type fall through to an empty string, which callers must
            // treat as no prefab.
            switch (spriteType)
            {
                //HEALTH
                case SpecialAbilityType.Unhurtable:
                    return "Prefabs/FX/Defense_InvincibleCard";
                case SpecialAbilityType.Armor:
                    return "Prefabs/FX/Defense_ArmorCard";

                //ATTACK
                case SpecialAbilityType.Deadly:
                    return "Prefabs/FX/Attack_DeadlyCard";
                case SpecialAbilityType.Frenzy:
                    return "Prefabs/FX/Attack_FrenzyCard";
                case SpecialAbilityType.Strikethrough:
                    return "Prefabs/FX/Attack_StrikethroughCard";
                case SpecialAbilityType.Truestrike:
                    return "Prefabs/FX/Attack_TrueStrikeCard";
            }

            return string.Empty;
        }

        private bool HasNamedTriggeredAbility(Entity card, NamedTriggeredAbility namedAbility)
        {
            var showIconComponent = card.GetComponent<ShowTriggeredIcon>();
            // Without a ShowTriggeredIcon component the card matches no named or unnamed trigger.
            if (showIconComponent == null)
            {
                return false;
            }

            // An empty list stands for an unnamed trigger, so it matches only a request for
            // Unnamed. Any other request needs its int value present in the list.
            bool isEmpty = showIconComponent.NamedAbilities.Count == 0;
            if (isEmpty && namedAbility == NamedTriggeredAbility.Unnamed)
            {
                return true;
            }

            return showIconComponent.NamedAbilities.Contains((int) namedAbility);
        }

        /// <summary>
        /// Fixed FX prefab path, independent of which attack ability was removed.
        /// </summary>
        public string GetAttackRemoveSprite()
        {
            return "Prefabs/FX/Attack_Remove";
        }
        
        public string GetHealthRemoveSprite()
        {
            return "Prefabs/FX/Attack_Remove";
        }
    }
}
