/*
 * Holds faction, rarity, set name and fighter and power flags; CardFrameView.SetFrameSprites takes
 * it as one value.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public struct CardFrameSpriteData
    {
        public FactionType Faction;
        public RarityValue Rarity;
        public string Set;
        public bool IsFighter;
        public bool IsPower;
    }
}
