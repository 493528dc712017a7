namespace BravoNor.Application
{
	/// <summary>
	/// Remembers the last web request's url, for crash reports.
	/// </summary>
	public interface ILastWwwRequestTracker
	{
		string LastWwwRequestUrl { get; set; }
	}
}
