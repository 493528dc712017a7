/*
 * Holds one static display Color per CardColor and maps a single CardColor to its Color. The
 * values are writable static fields, so assigning one changes the tint every later lookup returns.
 */
using System;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Constants
{
    public class Colors
    {
        public Colors()
        {
        }

        /// <summary>
        /// Three-argument Color constructor: red, green and blue in the 0 to 1 range, with alpha 1.
        /// </summary>
        public static Color KabloomColor = new Color(0.98039216f, 0.23529412f, 0.23529412f);
        public static Color MegaGroColor = new Color(0.39215687f, 0.78431374f, 0f);
        public static Color SmartyColor = new Color(0.84313726f, 0.84313726f, 0.84313726f);
        public static Color SolarColor = new Color(0.98039216f, 0.88235295f, 0.19607843f);

        public static Color GuardianColor = new Color(0.5882353f, 0.3137255f, 0.19607843f);
        public static Color BrainyColor = new Color(0.9411765f, 0.3529412f, 0.8235294f);
        public static Color SneakyColor = new Color(0.23529412f, 0.23529412f, 0.23529412f);
        public static Color HeartyColor = new Color(0.98039216f, 0.627451f, 0.039215688f);
        public static Color HungryColor = new Color(0.1764706f, 0.78431374f, 0.9019608f);
        public static Color MadcapColor = new Color(0.4117647f, 0.11764706f, 0.84313726f);

        /// <summary>
        /// Matches exact single values only: anything outside the ten cases throws
        /// ArgumentOutOfRangeException, so callers holding a combined value split it first, as
        /// CardInspectionColorColorizeImageView does.
        /// </summary>
        public static Color GetColorForCardColor(CardColor color)
        {
            switch (color)
            {
                case CardColor.Kabloom:
                    return KabloomColor;
                case CardColor.MegaGro:
                    return MegaGroColor;
                case CardColor.Guardian:
                    return GuardianColor;
                case CardColor.Smarty:
                    return SmartyColor;
                case CardColor.Solar:
                    return SolarColor;
                case CardColor.Brainy:
                    return BrainyColor;
                case CardColor.Hearty:
                    return HeartyColor;
                case CardColor.Sneaky:
                    return SneakyColor;
                case CardColor.Hungry:
                    return HungryColor;
                case CardColor.Madcap:
                    return MadcapColor;
                default:
                    // The exception carries the unmatched value and the parameter name.
                    throw new ArgumentOutOfRangeException("color", color, null);
            }
        }
    }
}
