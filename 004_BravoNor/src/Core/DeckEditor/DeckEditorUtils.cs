using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.DeckEditor
{
    /// <summary>
    /// Which cards a hero's deck may hold: cards of the hero's faction that share one of its colors.
    /// </summary>
    public static class DeckEditorUtils
    {
        public static bool IsCardAllowedForFaction(FactionType faction, CardData cardData)
        {
            return cardData != null && cardData.Usable && cardData.Faction == faction;
        }

        public static bool IsCardAllowedInMainDeck(HeroConfig hero, CardData cardData)
        {
            if (hero == null || !IsCardAllowedForFaction(hero.Faction, cardData))
            {
                return false;
            }
            return (hero.Colors & cardData.Color) != 0;
        }
    }
}
