/*
 * Turns a GameError into text shown to the user. GetMessageKey picks a localization key from the
 * error's code, and GetMessage passes that key to LocalizationMapper.TranslateString. Both methods
 * are virtual and public, so a caller can get the key alone or the translated text.
 */
using BravoNor.Utilities;

namespace BravoNor.PVP
{
	public class GameErrorMessageFactory
	{
		[Inject] public LocalizationMapper Localizer { private get; set; }

		public const string MATCHMAKING_NETWORK_ERROR_KEY = "Matchmaking_Network_Error";
		public const string MATCHMAKING_SERVER_ERROR_KEY = "Matchmaking_Server_Error";
		public const string GAME_INIT_NETWORK_ERROR_KEY = "Game_Init_Network_Error";
		public const string GAME_INIT_SERVER_ERROR_KEY = "Game_Init_Server_Error";
		public const string PVP_SERVER_ERROR_KEY = "Pvp_Server_Error";
		public const string PVP_NETWORK_ERROR_KEY = "Pvp_Network_Error";
		public const string DEFAULT_ERROR_KEY = "Default_Error";

		public virtual string GetMessage(Core.Utilities.GameError error)
		{
			string errorKey = GetMessageKey(error);
			return Localizer.TranslateString(errorKey);
		}

		public virtual string GetMessageKey(Core.Utilities.GameError error)
		{
			// The codes are checked in a fixed chain, and the first match returns at once. Each
			// matched code maps to exactly one key.
			if (error.ErrorCode == Core.Utilities.GameErrorCode.Matchmaking_Server)
			{
				return MATCHMAKING_SERVER_ERROR_KEY;
			}
			else if (error.ErrorCode == Core.Utilities.GameErrorCode.Matchmaking_Network)
			{
				return MATCHMAKING_NETWORK_ERROR_KEY;
			}
			else if (error.ErrorCode == Core.Utilities.GameErrorCode.GameInit_Server)
			{
				return GAME_INIT_SERVER_ERROR_KEY;
			}
			else if (error.ErrorCode == Core.Utilities.GameErrorCode.GameInit_Network)
			{
				return GAME_INIT_NETWORK_ERROR_KEY;
			}
			else if (error.ErrorCode == Core.Utilities.GameErrorCode.Pvp_Network)
			{
				return PVP_NETWORK_ERROR_KEY;
			}

			// Every code not matched above falls back to the PVP server key. For example, a code
			// other than the five tested gets "Pvp_Server_Error".
			return PVP_SERVER_ERROR_KEY;
		}
	}
}
