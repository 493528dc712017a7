/*
 * A JSON data service for the notification config, reading from the DataAssets/LocalNotes/
 * relative path.
 */
using BravoNor.Game;

namespace BravoNor.LocalNotifications
{
	public class JsonLocalNotificationsConfigDataService : JsonDataService<LocalNotificationsConfig> 
	{
		protected override string GetRelativePath ()
		{
			return "DataAssets/LocalNotes/";
		}
	}
}
