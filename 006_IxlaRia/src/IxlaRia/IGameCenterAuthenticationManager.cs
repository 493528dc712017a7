namespace IxlaRia
{
	/// <summary>
	/// Logging in to Game Center and following the login status.
	/// </summary>
	public interface IGameCenterAuthenticationManager
	{
		string AuthenticatorManagerName { get; }

		void SendGameCenterObjectNameToPlugin();

		void LoginToGameCenter();

		void ShowLoginToGameCenterScreen();

		void LoginToGameCenterFromGameSoftRestart(bool wasAuthenticatedByGameCenter);

		void OnLoginStatusChanged(int LoginStatusValue);

		string GetGameCenterPlayerAlias();
	}
}
