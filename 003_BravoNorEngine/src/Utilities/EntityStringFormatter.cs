/*
 * Contract for turning an integer into a string, formatted as each implementer chooses.
 */
using System;

namespace BravoNor.Engine.Utilities
{
	public interface EntityStringFormatter
	{
		string Convert(int intValue);
	}
}
