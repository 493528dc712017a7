using System;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// The sun a card costs now: its cost with every modifier, never below the floor.
    /// </summary>
    public class SunCostCalculator
    {
        public int CalculateSunCost(SunCost sunCost)
        {
            if (sunCost == null)
            {
                return SunCost.SUNCOST_FLOOR;
            }
            return Math.Max(SunCost.SUNCOST_FLOOR, ModifiableIntCalculator.CalculateValue(sunCost.SunCostValue));
        }
    }
}
