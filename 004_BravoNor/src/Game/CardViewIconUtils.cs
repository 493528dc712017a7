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
            // SAVAGED counts as an attack icon though no grantable ability maps to it.
            return spriteType == SpecialAbilityType.DEADLY
                   || spriteType == SpecialAbilityType.FRENZY
                   || spriteType == SpecialAbilityType.STRIKETHROUGH
                   || spriteType == SpecialAbilityType.TRUE_STRIKE
                   || spriteType == SpecialAbilityType.SAVAGED;
        }

        public static bool IsHealthTypeSprite(SpecialAbilityType spriteType)
        {
            return spriteType == SpecialAbilityType.INVINCIBLE
                   || spriteType == SpecialAbilityType.ARMOR;
        }

        public static SpecialAbilityType GetSpriteTypeFromGrantableAbilityType(GrantableAbilityType abilityType)
        {
            // Only abilities listed here have icons; ARMOR and anything unlisted map to NONE.
            switch (abilityType)
            {
                case GrantableAbilityType.DEADLY:
                    return SpecialAbilityType.DEADLY;
                case GrantableAbilityType.FRENZY:
                    return SpecialAbilityType.FRENZY;
                case GrantableAbilityType.STRIKETHROUGH:
                    return SpecialAbilityType.STRIKETHROUGH;
                case GrantableAbilityType.TRUE_STRIKE:
                    return SpecialAbilityType.TRUE_STRIKE;
                case GrantableAbilityType.DAMAGE_IMMUNITY:
                    return SpecialAbilityType.INVINCIBLE;
                default:
                    return SpecialAbilityType.NONE;
            }
        }

        public bool GetEnableTriggeredIcon(Entity card)
        {
            return card != null && HasNamedTriggeredAbility(card, NamedTriggeredAbility.BASIC_ABILITY);
        }

        /// <summary>
        /// Check whether the card is invincible/armored and return the sprite accordingly.
        /// </summary>
        public List<SpecialAbilityType> GetCardBaseHealthSpriteType(Entity card)
        {
            List<SpecialAbilityType> spriteTypes = new List<SpecialAbilityType>();
            if (card != null)
            {
                if (card.HasGrantableAbility<DamageImmunity>())
                {
                    spriteTypes.Add(SpecialAbilityType.INVINCIBLE);
                }

                if (card.HasComponent<Armor>())
                {
                    spriteTypes.Add(SpecialAbilityType.ARMOR);
                }
            }

            return spriteTypes;
        }

        public List<SpecialAbilityType> GetCardBaseAttackSpriteType(Entity card)
        {
            List<SpecialAbilityType> spriteTypes = new List<SpecialAbilityType>();
            if (card != null)
            {
                if (card.HasGrantableAbility<Truestrike>())
                {
                    spriteTypes.Add(SpecialAbilityType.TRUE_STRIKE);
                }

                if (card.HasGrantableAbility<Deadly>())
                {
                    spriteTypes.Add(SpecialAbilityType.DEADLY);
                }

                if (card.HasGrantableAbility<Frenzy>())
                {
                    spriteTypes.Add(SpecialAbilityType.FRENZY);
                }

                if (card.HasGrantableAbility<Strikethrough>())
                {
                    spriteTypes.Add(SpecialAbilityType.STRIKETHROUGH);
                }

                if (HasNamedTriggeredAbility(card, NamedTriggeredAbility.BASIC_UPGRADEABLE_ABILITY))
                {
                    spriteTypes.Add(SpecialAbilityType.SAVAGED);
                }
            }

            return spriteTypes;
        }

        /// <summary>
        /// Returns the background prefab path for a given sprite type.
        /// </summary>
        public string GetPrefabPathForCardBaseSpriteType(SpecialAbilityType spriteType)
        {
            // SAVAGED and NONE fall through to an empty path, meaning no background prefab.
            switch (spriteType)
            {
                //HEALTH
                case SpecialAbilityType.INVINCIBLE:
                    return "Prefabs/FX/Defense_InvincibleCard";
                case SpecialAbilityType.ARMOR:
                    return "Prefabs/FX/Defense_ArmorCard";

                //ATTACK
                case SpecialAbilityType.DEADLY:
                    return "Prefabs/FX/Attack_DeadlyCard";
                case SpecialAbilityType.FRENZY:
                    return "Prefabs/FX/Attack_FrenzyCard";
                case SpecialAbilityType.STRIKETHROUGH:
                    return "Prefabs/FX/Attack_StrikethroughCard";
                case SpecialAbilityType.TRUE_STRIKE:
                    return "Prefabs/FX/Attack_TrueStrikeCard";
            }

            return string.Empty;
        }

        private bool HasNamedTriggeredAbility(Entity card, NamedTriggeredAbility namedAbility)
        {
            var showIconComponent = card.GetComponent<ShowTriggeredIcon>();
            if (showIconComponent == null)
            {
                return false;
            }

            // An empty NamedAbilities list counts as the basic ability only, so
            // BASIC_UPGRADEABLE_ABILITY needs an explicit entry.
            bool isEmpty = showIconComponent.NamedAbilities.Count == 0;
            if (isEmpty && namedAbility == NamedTriggeredAbility.BASIC_ABILITY)
            {
                return true;
            }

            // Abilities are stored as ints, so the enum is cast to match.
            return showIconComponent.NamedAbilities.Contains((int) namedAbility);
        }

        public string GetAttackRemoveSprite()
        {
            return "Prefabs/FX/Attack_Remove";
        }
        
        /// <summary>
        /// Uses the same removal prefab as the attack icon.
        /// </summary>
        public string GetHealthRemoveSprite()
        {
            return "Prefabs/FX/Attack_Remove";
        }
    }
}
