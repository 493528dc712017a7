/*
 * Adds the additive amounts of Immediate modifiers to the base value and ignores all others. A
 * base of 3 with an Immediate +2 and a non-Immediate +5 returns 5.
 */
using BravoNor.Engine.Components.Data;

namespace BravoNor.Engine.Utilities
{
	public static class ModifiableIntCalculator
	{
		public static int CalculateValue( ModifiableInt modInt )
		{
			int result = modInt.BaseValue;
			for( int i = 0; i < modInt.Modifiers.Count; i++ )
			{
				var modifier = modInt.Modifiers[ i ];
				if( ActivationTime.Immediate == modifier.ActivationTime )
				{
					result += modifier.AdditiveAmount;
				}
			}
			return result;
		}
	}
}
