/*
 * A timed command whose execution clears the badge number through the local notification
 * component.
 */
using BravoNor.Application;

namespace BravoNor.LocalNotifications
{
	public class ClearBadgeNumberCommand : TimedCommand
	{
		[Inject]
		public HeroesLocalNotificationComponent HeroesLocalNotificationComponent { private get; set; }

		protected override void OnExecute ()
		{
			HeroesLocalNotificationComponent.ClearBadgeNumber ();
		}
	}
}
