/*
 * Thrown by PopToScreen when no layer holds a screen of the given name; the message carries that
 * name.
 */
using System;

namespace BravoNor.Common
{
	public class ScreenNotFoundOnStackException : Exception
	{
		public ScreenNotFoundOnStackException(string screenName) : base("Cannot PopToScreen: " + screenName)
		{
		}
	}
}
