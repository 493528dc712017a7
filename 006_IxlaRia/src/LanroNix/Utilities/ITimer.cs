namespace LanroNix.Utilities
{
	/// <summary>
	/// A timeout started with a length in seconds.
	/// </summary>
	public interface ITimer
	{
		void Start(int timeoutSeconds);

		bool TimeoutExceeded();
	}
}
