/*
 * Builds a flat record of one card's display facts for the automation server from one of two
 * sources. The first constructor reads stored card data and translates the name and long
 * description through a localization mapper. The second reads a live card view, pulls helpers from
 * the context's injection binder, and fills each field through its own setter. On that path, an
 * exception in any setter replaces most fields with fixed fallback values. Health, Attack, Rarity
 * and Description are never set on the view path.
 */
namespace BravoNor.AutomationServer
{
    using Application;
    using Core.Utilities;
    using Game;
    using Engine;
    using Engine.Components;
    using Utilities;

    /// <summary>
    /// A POD for the Card Info request to the automation server.  Contains the Card name and number.
    /// </summary>
    public class AutomationCardInfo
    {
        public string Name;
        public string Description;
        public string Rarity;
        public int CardId;
        public int Cost;
        public int Health;
        public int Attack;
        public bool IsPlayable;
        public int Guid;
        public string Faction;
        public string CardType;
        public string Ability;
        public string AbilityEffect;
        

        /// <summary>
        /// When localizationMapper is null, Name and Description become empty strings instead of
        /// failing; CardId, IsPlayable, Ability and AbilityEffect keep their defaults on this path.
        /// </summary>
        public AutomationCardInfo(int guid, CardData cardData, LocalizationMapper localizationMapper)
        {
            string prefabName = cardData.PrefabName;
            Guid = guid;
            Name = localizationMapper == null ? string.Empty : localizationMapper.TranslateString(CardTextConstants.GetName(prefabName));
            Description = localizationMapper == null ? string.Empty : localizationMapper.TranslateString(CardTextConstants.GetLongDescription(prefabName));
            // Rarity is cast to RarityValue before ToString, so a number with no matching enum
            // member comes out as its digits.
            Rarity = ((RarityValue) cardData.Rarity).ToString();
            Health = cardData.DisplayHealth;
            Attack = cardData.DisplayAttack;
            Cost = cardData.DisplaySunCost;
            Faction = cardData.Faction.ToString();
            SetCardType(cardData);
        }

        /// <summary>
        /// baseContext may be null; every resolved helper is then null, and each setter either
        /// writes its own default or leaves its field untouched.
        /// </summary>
        public AutomationCardInfo(CardViewComponent cardView, BaseContext baseContext)
        {
            // Get data sources
            var cardTypeUtils = baseContext?.injectionBinder.GetInstance<CardTypeUtils>();
            var effectEntityUtils = baseContext?.injectionBinder.GetInstance<EffectEntityUtils>();
            
            // Store basic info
            CardId = cardView.GetCardEntityId();
            // All setters share one try, so a single failure, such as non-numeric sun cost text,
            // discards every partial result in favour of the fallbacks below; CardId is set before
            // the try and survives.
            try
            {
                SetName(baseContext);
                SetSunCost(cardView);
                SetGuid(baseContext);
                SetCardType(cardTypeUtils);
                SetFaction(cardTypeUtils);
                SetCardAbility(cardTypeUtils);
                SetAbilityEffect(effectEntityUtils);
                IsPlayable = cardView.PlayableOverlay != null && cardView.PlayableOverlay.activeSelf;
            }
            catch (System.Exception)
            {
                // Fallbacks use -1 to mark an unknown cost or guid, and give the text fields the
                // same defaults the setters use, with Faction forced to Plants.
                Name = string.Empty;
                Cost = -1;
                Guid = -1;
                IsPlayable = false;
                Faction = "Plants";
                CardType = "Normal";
                Ability = "None";
                AbilityEffect = "None";
            }
        }

        private void SetSunCost(CardViewComponent cardView)
        {
            // GetFrame's result is cast directly, so a frame of another type throws
            // InvalidCastException, which the constructor's catch turns into the fallback values.
            var cardFrame = cardView.GetFrame() != null
                ? (CardFrameViewComponent) cardView.GetFrame()
                : null;
            
            // Cost is parsed from the displayed sun cost text, and Convert.ToInt32 throws on
            // non-numeric text; -1 is used when the frame or its text element is missing.
            Cost = cardFrame != null && cardFrame.SunCostUI != null
                ? System.Convert.ToInt32(cardFrame.SunCostUI.text)
                : -1;
        }

        private void SetGuid(BaseContext baseContext)
        {
            var cardGuidFinder = baseContext?.injectionBinder.GetInstance<CardGuidFinder>();
            if (cardGuidFinder != null)
            {
                // Guid becomes the asset id looked up for the entity id; without a finder it stays
                // 0.
                Guid = cardGuidFinder.GetAssetId(CardId);
            }
        }

        private void SetName(BaseContext baseContext)
        {
            var localizationMapper = baseContext?.injectionBinder.GetInstance<LocalizationMapper>();
            var cardTextGenerator = baseContext?.injectionBinder.GetInstance<CardTextGenerator>();
            if (localizationMapper != null && cardTextGenerator != null)
            {
                // Without both a mapper and a text generator, Name stays null on this path.
                Name = localizationMapper.TranslateString(cardTextGenerator.GetName(CardId));
            }
        }

        private void SetFaction(CardTypeUtils cardTypeUtils)
        {
            if (cardTypeUtils != null)
            {
                Faction = cardTypeUtils.GetFactionType(CardId).ToString();
            }
        }

        private void SetCardType(CardTypeUtils cardTypeUtils)
        {
            // Aquatic takes precedence over SuperPower when both hold; any other card stays
            // Normal.
            CardType = "Normal";
            if (cardTypeUtils != null)
            {
                if (cardTypeUtils.IsType<Aquatic>(CardId))
                {
                    CardType = nameof(Aquatic);
                }
                else if (cardTypeUtils.IsSuperPower(CardId))
                {
                    CardType = "SuperPower";
                }
            }
        }

        private void SetCardType(CardData cardData)
        {
            // Uses the same precedence as the entity-based overload, with the flags read from
            // CardData instead.
            CardType = "Normal";
            if (cardData.IsAquatic)
            {
                CardType = nameof(Aquatic);
            }
            else if (cardData.IsPower)
            {
                CardType = "SuperPower";
            }
        }
        
        private void SetCardAbility(CardTypeUtils cardTypeUtils)
        {
            Ability = "None";
            if (cardTypeUtils != null)
            {
                // The checks run in a fixed order and the first match wins, so a super power that
                // also has an Attack component is reported as SuperPower.
                if (cardTypeUtils.IsSuperPower(CardId))
                {
                    Ability = "SuperPower";
                }
                else if (cardTypeUtils.IsType<Engine.Components.Attack>(CardId))
                {
                    Ability = "Attack";
                }
                else if (cardTypeUtils.IsBurstCard(CardId))
                {
                    Ability = "Burst";
                }
                else if (cardTypeUtils.IsTeamup(CardId))
                {
                    Ability = "Teamup";
                }
                
            }
        }
        
        private void SetAbilityEffect(EffectEntityUtils effectEntityUtils)
        {
            AbilityEffect = "None";
            // Only the first on-play, triggered and targeted effect is examined; a null helper or
            // no such effect leaves None.
            Entity effect = effectEntityUtils?.GetFirstOnPlayTriggeredAndTargetedEffectEntity(CardId);

            if (effect != null)
            {
                // These checks are not exclusive, and each later match overwrites an earlier one,
                // so an effect with both a buff and a slow descriptor reports Slow.
                if(effect.HasComponent<MoveCardToLanesEffectDescriptor>())
                {
                    AbilityEffect = "MoveCardToLane";
                }
                if (effect.HasComponent<DestroyCardEffectDescriptor>())
                {
                    AbilityEffect = "DestroyCard";
                }
                if (effect.HasComponent<TargetedEffectComponent>())
                {
                    AbilityEffect = "Targeted";
                }
                if (effect.HasComponent<BuffEffectDescriptor>())
                {
                    AbilityEffect = "BuffEffect";
                }
                if (effect.HasComponent<ExtraAttackEffectDescriptor>())
                {
                    AbilityEffect = "ExtraAttack";
                }
                if (effect.HasComponent<ReturnCardToPlayersDeckEffectDescriptor>())
                {
                    AbilityEffect = "ReturnCardToPlayerDeck";
                }
                if (effect.HasComponent<SlowEffectDescriptor>())
                {
                    AbilityEffect = "Slow";
                }
            }
        }
    }
}
