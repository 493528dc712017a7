namespace BravoNor.Cheats
{
	/// <summary>
	/// The throttles a cheat can override; each names its own ThrottleCheatEnabledProvider binding.
	/// </summary>
	public enum ThrottleCheats
	{
		GatsDraper,
		Copernicus,
		Social
	}
}
