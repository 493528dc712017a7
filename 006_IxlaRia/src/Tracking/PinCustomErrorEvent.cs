/*
 * A "custom_error" tracking event that adds no parameters of its own.
 */
namespace Tracking
{
	public class PinCustomErrorEvent : PinEvent
	{
		public PinCustomErrorEvent() : base("custom_error")
		{
		}
	}
}
