namespace LanroNix.Utilities
{
	/// <summary>
	/// Gives the throttle in use now.
	/// </summary>
	public interface IThrottleProvider
	{
		IThrottle GetThrottle();
	}
}
