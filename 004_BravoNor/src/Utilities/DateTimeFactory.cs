/*
 * Supplies the current UTC time through an interface instead of the static DateTime.UtcNow.
 */
using System;

namespace BravoNor.Utilities
{
	public interface DateTimeFactory
	{
		DateTime UtcNow();
	}

}
