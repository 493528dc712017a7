using System;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
    public class SunCountCalculator
    {
        /// <summary>
        /// The counter's value with its active modifiers, less the sun already used, never below
        /// SUN_FLOOR.
        /// </summary>
        public int GetAvailableSun(SunCounter sunCounter)
        {
            int total = ModifiableIntCalculator.CalculateValue(sunCounter.Amount);
            return Math.Max(SunCounter.SUN_FLOOR, total - sunCounter.AmountUsed);
        }
    }
}
