/*
 * Extension methods that convert a DateTime to seconds or milliseconds since the UTC Unix epoch,
 * and convert those counts back to a DateTime.
 */
using System;

namespace BravoNor.Engine.Utilities
{
	// This class abstracts away the use of ticks, since we'll never need that level of precision. :)
	public static class DateTimeUtils
	{
		public static readonly DateTime Epoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

		public static double ToEpochTimeSeconds( this DateTime date )
		{
			// ToUniversalTime treats a value with Unspecified kind as local time, so pass values
			// whose kind is Utc or Local to avoid an offset shift.
			TimeSpan diff = date.ToUniversalTime() - Epoch;
			return diff.TotalSeconds;
		}

		public static Int64 ToEpochTimeSecondsInt64( this DateTime date )
		{
			TimeSpan diff = date.ToUniversalTime() - Epoch;
			// The cast truncates toward zero, so 1.9 seconds becomes 1 and -1.9 becomes -1; the
			// millisecond version below does the same.
			return ( Int64 )diff.TotalSeconds;
		}

		public static DateTime UnixTimestampInMillisToDateTime( this Int64 millisecondsSinceEpoc )
		{
			// The result has Utc kind because it is added onto Epoch, which does.
			return Epoch.AddMilliseconds( millisecondsSinceEpoc );
		}

		public static DateTime UnixTimestampInSecondsToDateTime( this Int64 secondsSinceEpoc )
		{
			return Epoch.AddSeconds( secondsSinceEpoc );
		}

		public static double ToEpochTimeMillis( this DateTime date )
		{
			TimeSpan diff = date.ToUniversalTime() - Epoch;
			return diff.TotalMilliseconds;
		}

		public static Int64 ToEpochTimeMillisInt64( this DateTime date )
		{
			TimeSpan diff = date.ToUniversalTime() - Epoch;
			return ( Int64 )diff.TotalMilliseconds;
		}
	}
}
