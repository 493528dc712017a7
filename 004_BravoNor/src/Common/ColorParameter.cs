/*
 * Holds one inspector-serializable value of type T for each single card color, and returns the one
 * matching a given color.
 */
using System;
using BravoNor.Engine.Components;

namespace BravoNor.Common
{
    [Serializable]
    public class ColorParameter<T>
    {
        //These Colors MUST match all of the color enums exactly.
        public T Brainy;
        public T Guardian;
        public T Hearty;
        public T Hungry;
        public T Kabloom;
        public T Madcap;
        public T MegaGro;
        public T Smarty;
        public T Sneaky;
        public T Solar;

        public T GetForCardColor(CardColor color)
        {
            // The ten cases mirror the ten fields above. Combined flags or any other value throw
            // ArgumentOutOfRangeException, so callers must pass a single color.
            switch (color)
            {
                case CardColor.Kabloom:
                    return Kabloom;
                case CardColor.MegaGro:
                    return MegaGro;
                case CardColor.Guardian:
                    return Guardian;
                case CardColor.Smarty:
                    return Smarty;
                case CardColor.Solar:
                    return Solar;

                case CardColor.Brainy:
                    return Brainy;
                case CardColor.Hearty:
                    return Hearty;
                case CardColor.Sneaky:
                    return Sneaky;
                case CardColor.Hungry:
                    return Hungry;
                case CardColor.Madcap:
                    return Madcap;
                default:
                    throw new ArgumentOutOfRangeException("color", color, null);
            }
        }
    }
}
