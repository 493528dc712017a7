/*
 * Friends menu mediator with no members beyond an empty constructor; its behaviour comes from
 * ScreenMediator.
 */
namespace IxlaRia
{
	using strange.extensions.injector.api;


	public class FriendsMenuMediator: ScreenMediator
	{
		public FriendsMenuMediator ()
		{ }

	}
}
