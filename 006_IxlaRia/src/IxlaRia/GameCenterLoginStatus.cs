namespace IxlaRia
{
	/// <summary>
	/// The Game Center login as the platform reports it; sent as its integer value.
	/// </summary>
	public enum GameCenterLoginStatus
	{
		LoggedOut,
		LoggingIn,
		LoggedIn,
		LoginCancelled
	}
}
