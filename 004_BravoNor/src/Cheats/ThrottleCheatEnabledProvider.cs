namespace BravoNor.Cheats
{
	/// <summary>
	/// Whether a throttle cheat is on, so the cheat's throttle is used instead of the remote one.
	/// </summary>
	public interface ThrottleCheatEnabledProvider
	{
		bool ThrottleCheatEnabled { get; set; }
	}
}
