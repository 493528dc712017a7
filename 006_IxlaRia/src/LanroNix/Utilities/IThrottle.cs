namespace LanroNix.Utilities
{
	/// <summary>
	/// The share (0 to 1) of each kind of metric that is sent; not initialized until the remote
	/// configuration answered.
	/// </summary>
	public interface IThrottle
	{
		bool IsInitialized();

		double GetSamplingValueFor(string key);
	}
}
