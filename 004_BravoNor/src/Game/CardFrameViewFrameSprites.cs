/*
 * Asset holding card frame sprites; it resolves which front frame and background a card gets from
 * its faction, set, rarity and kind. Powers resolve per faction to a signature or non-signature
 * frame. All other cards share one fighter-or-trick table indexed by rarity, with an R0 override
 * for certain sets. Any faction other than Plants uses the zombie power sprites.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardFrameViewFrameSprites : ScriptableObject
    {
        public Sprite FighterFrameSpriteR0;
        public Sprite FighterFrameSpriteR1;
        public Sprite FighterFrameSpriteR2;
        public Sprite FighterFrameSpriteR3;
        public Sprite FighterFrameSpriteR4;

        public Sprite TrickFrameSpriteR0;
        public Sprite TrickFrameSpriteR1;
        public Sprite TrickFrameSpriteR2;
        public Sprite TrickFrameSpriteR3;
        public Sprite TrickFrameSpriteR4;

        public Sprite PlantSignaturePowerFrameSprite;
        public Sprite PlantNonSignaturePowerFrameSprite;
        public Sprite ZombieSignaturePowerFrameSprite;
        public Sprite ZombieNonSignaturePowerFrameSprite;
        
        public Sprite FighterBackgroundSprite;
        public Sprite TrickBackgroundSprite;
        
        public Sprite GetFrameFrontSprite(CardFrameSpriteData data)
        {
            var isR0 = IsRarityZero(data.Set);

            return data.Faction == FactionType.Plants
                ? GetFrameForPlant(data.Rarity, isR0, data.IsFighter, data.IsPower)
                : GetFrameForZombie(data.Rarity, isR0, data.IsFighter, data.IsPower);
        }

        public Sprite GetFrameBackgroundSprite(bool isFighter)
        {
            return isFighter ? FighterBackgroundSprite :  TrickBackgroundSprite;
        }

        private bool IsRarityZero(string set)
        {
            // Only the exact set names "Silver" and "Token" count, and a null or empty set gives
            // false.
            if (string.IsNullOrEmpty(set))
            {
                return false;
            }

            return set == "Silver" || set == "Token";
        }

        private Sprite GetFrameForPlant(RarityValue rarity, bool isR0, bool isFighter, bool isPower)
        {
            // Powers skip the R0 check: R4 gives the signature frame, and any other rarity gives
            // the non-signature frame.
            if (isPower)
            {
                switch (rarity)
                {
                    case RarityValue.R4:
                        return PlantSignaturePowerFrameSprite;
                }
                return PlantNonSignaturePowerFrameSprite;
            }
            return GetCommonFactionFrame(rarity, isR0, isFighter);
        }

        private Sprite GetFrameForZombie(RarityValue rarity, bool isR0, bool isFighter, bool isPower)
        {
            if (isPower)
            {
                switch (rarity)
                {
                    case RarityValue.R4:
                        return ZombieSignaturePowerFrameSprite;
                }
                return ZombieNonSignaturePowerFrameSprite;
            }
            return GetCommonFactionFrame(rarity, isR0, isFighter);
        }

        /// <summary>
        /// Non-power cards from both factions draw from the same fighter and trick sprites.
        /// </summary>
        private Sprite GetCommonFactionFrame(RarityValue rarity, bool isR0, bool isFighter)
        {
            return isFighter 
                ? GetFighterFrame(rarity, isR0)
                : GetTrickFrame(rarity, isR0);
        }
            
        /// <summary>
        /// R0 wins over rarity, so a "Token" trick with rarity R3 still gets TrickFrameSpriteR0. A
        /// rarity not listed in the switch falls back to the R1 frame.
        /// </summary>
        private Sprite GetTrickFrame(RarityValue rarity, bool isR0)
        {
            if (isR0)
            {
                return TrickFrameSpriteR0;
            }
                
            switch (rarity)
            {
                case RarityValue.R1:    return TrickFrameSpriteR1;
                case RarityValue.R2:      return TrickFrameSpriteR2;
                case RarityValue.R3:      return TrickFrameSpriteR3;
                case RarityValue.R4: return TrickFrameSpriteR4;
            }
            return TrickFrameSpriteR1;
        }

        /// <summary>
        /// Example: a zombie fighter in set "Token" that is not a power gets FighterFrameSpriteR0;
        /// the same card in another set with rarity R2 gets FighterFrameSpriteR2.
        /// </summary>
        private Sprite GetFighterFrame(RarityValue rarity, bool isR0)
        {
            if (isR0)
            {
                return FighterFrameSpriteR0;
            }
            
            switch (rarity)
            {
                case RarityValue.R1:    return FighterFrameSpriteR1;
                case RarityValue.R2:      return FighterFrameSpriteR2;
                case RarityValue.R3:      return FighterFrameSpriteR3;
                case RarityValue.R4: return FighterFrameSpriteR4;
            }
            return FighterFrameSpriteR1;
        }
    }
}
