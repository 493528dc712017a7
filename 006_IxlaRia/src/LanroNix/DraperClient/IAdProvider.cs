namespace LanroNix.DraperClient
{
	/// <summary>
	/// A component that serves ads of some kind; the ads client takes every one found under its
	/// object.
	/// </summary>
	public interface IAdProvider
	{
	}
}
