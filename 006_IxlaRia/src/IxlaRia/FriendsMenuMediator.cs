namespace IxlaRia
{
	using Framework.Client;
	using strange.extensions.injector.api;
	using Smooth.Framework.Chat;
	using Multiplayer;


	/// <summary>
	/// Adds no behaviour of its own to ScreenMediator.
	/// </summary>
	public class FriendsMenuMediator: ScreenMediator
	{
		public FriendsMenuMediator ()
		{ }

	}
}
