/*
 * Prints a list in square brackets with the separator placed only between items, so a list of 1, 2
 * and 3 prints "[1, 2, 3]" and an empty list prints "[]".
 */
using System.Collections.Generic;
using System.Text;

namespace BravoNor.Engine.Utilities
{
	public static class ListUtilities
	{
		public static string ListToString<T>( List<T> list, string separator = ", " )
		{
			var result = new StringBuilder( "[" );
			bool appendSeparator = false;

			foreach( T item in list )
			{
				if( appendSeparator )
				{
					result.Append( separator );
				}

				result.Append( item );
				appendSeparator = true;
			}

			result.Append( "]" );
			return result.ToString();
		}
	}
}
