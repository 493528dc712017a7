/*
 * Two helpers that print key/value sequences between "{ " and "}".
 */
using System.Collections.Generic;
using System.Text;

namespace BravoNor.Engine.Utilities
{
	public static class DictionaryUtilities
	{
		public static string DictionaryToString<T, V>( IEnumerable<KeyValuePair<T, V>> items, string format )
		{
			// A null or empty format falls back to {0}='{1}' followed by a space, so a map with
			// a→1 prints "{ a='1' }".
			format = string.IsNullOrEmpty( format ) ? "{0}='{1}' " : format;

			var result = new StringBuilder( "{ " );

			foreach( var pair in items )
			{
				result.AppendFormat( format, pair.Key, pair.Value );
			}

			return result.Append( "}" ).ToString();
		}

		public static string ToDebugString<T, V>(this IEnumerable<KeyValuePair<T,V>> items )
		{
			StringBuilder result = new StringBuilder( "{ " );

			foreach( var pair in items )
			{
				// Uses a fixed [key => value] layout, so a map with a→1 prints "{ [a => 1] }", and
				// an empty sequence prints "{ }".
				result.Append( string.Format("[{0} => {1}] ", pair.Key, pair.Value) );
			}

			return result.Append( "}" ).ToString();
		}
	}
}
