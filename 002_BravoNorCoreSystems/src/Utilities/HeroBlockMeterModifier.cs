using System;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class HeroBlockMeterModifier
    {
        /// <summary>
        /// Adds the amount and keeps the meter between MIN_VALUE and MeterMax; returns the new
        /// meter value.
        /// </summary>
        public int ChargeMeter(SuperBlocker superBlocker, int amount)
        {
            int value = superBlocker.MeterValue + amount;
            value = Math.Min(value, superBlocker.MeterMax);
            superBlocker.MeterValue = Math.Max(value, SuperBlocker.MIN_VALUE);
            return superBlocker.MeterValue;
        }
    }
}
