/*
 * Static helpers for the CardColor flags. They split a value into its single colors, test bits,
 * map colors to sort order and faction, and build localization keys.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Common
{
    public abstract class CardColorUtils
    {
        protected CardColorUtils()
        {
        }

        public static List<CardColor> GetColors(CardColor input)
        {
            var colors = new List<CardColor>();

            // Lists each enum member whose bits are all set in input. Because (flags & 0) == 0
            // holds for any flags, a zero-valued member would be included every time.
            foreach(CardColor color in Enum.GetValues(input.GetType()))
            {
                if(HasFlag(input, color))
                {
                    colors.Add(color); 
                }
            }

            return colors; 
        }

        public static CardColor[] GetAllColors()
        {
            return (CardColor[])Enum.GetValues(typeof(CardColor));
        }
		
        public static bool HasFlag(CardColor flags, CardColor flag)
        {
            return (flags & flag) == flag;
        }
		
        public static bool IsMulticolor(CardColor color)
        {
            // If this is the Colorless color, it is not multicolor
            // otherwise returns true if any bits other than the last bit are set.
            return color != 0 && ((color & (color - 1)) != 0);
        }

        public static string GetLocString(CardColor color)
        {
            // Appends the enum's ToString, for example "Color_Kabloom".
            return "Color_" + color;
        }

        public static int GetSortingOrder(CardColor color)
        {
            // Each rank pairs one Plants color with one Zombies color, as GetFactionForColor
            // assigns them. A combined-flag value matches no case and throws.
            switch (color)
            {
                case CardColor.Guardian:
                case CardColor.Hungry:
                    return 0;
                case CardColor.Kabloom:
                case CardColor.Brainy:
                    return 1;
                case CardColor.MegaGro:
                case CardColor.Madcap:
                    return 2;
                case CardColor.Smarty:
                case CardColor.Hearty:
                    return 3;
                case CardColor.Solar:
                case CardColor.Sneaky:
                    return 4;
                default:
                    throw new ArgumentOutOfRangeException("color", color, null);
            }
        }

        public static FactionType GetFactionForColor(CardColor color)
        {
            // Only single colors are accepted. Multicolor or unlisted values throw.
            switch (color)
            {
                case CardColor.Kabloom:
                case CardColor.MegaGro:
                case CardColor.Guardian:
                case CardColor.Smarty:
                case CardColor.Solar:
                    return FactionType.Plants;
                case CardColor.Brainy:
                case CardColor.Hearty:
                case CardColor.Sneaky:
                case CardColor.Hungry:
                case CardColor.Madcap:
                    return FactionType.Zombies;
                default:
                    throw new ArgumentOutOfRangeException("color", color, null);
            }
        }
    }
}
