/*
 * A single shared formatter that writes an entity id as invariant-culture digits, so -1 prints as
 * "-1"; the private constructor means Instance is the only instance.
 */
using System.Globalization;

namespace BravoNor.Engine.Utilities
{
	public class DefaultEntityStringFormatter : EntityStringFormatter
	{
		public static readonly EntityStringFormatter Instance = new DefaultEntityStringFormatter();

		private DefaultEntityStringFormatter()
		{
		}

		public string Convert( int intValue )
		{
			return intValue.ToString( CultureInfo.InvariantCulture );
		}
	}
}
