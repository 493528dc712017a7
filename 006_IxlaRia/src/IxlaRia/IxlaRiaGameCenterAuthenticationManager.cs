/*
 * Tracks the Game Center login state and turns status changes into injected signals. Each login
 * entry point first dispatches whether the persona counts as authenticated by Game Center, then
 * sets the status to LoggingIn through OnLoginStatusChanged, then calls a bridge function. The
 * prompt-based path goes through an attempt counter that is kept in stored preferences. Init runs
 * after injection and loads the stored count and its maximum. OnLoginStatusChanged is public, so
 * status values can also be fed in from outside, and it dispatches a signal only when the status
 * differs from the one seen on the previous call.
 */
namespace IxlaRia
{ 
	using UnityEngine;
	using strange.extensions.context.api;


    /// <summary>
    /// 	Used to login users through the Apple Game Center.
    /// </summary>
    public class IxlaRiaGameCenterAuthenticationManager : IGameCenterAuthenticationManager
	{
		[Inject]
		public OnGameCenterLoggingInSignal OnGameCenterLoggingInSignal {get;set;}

		[Inject]
		public OnGameCenterLoginCancelledSignal OnGameCenterLoginCancelledSignal {get;set;}

		[Inject]
		public OnGameCenterLoginSuccededSignal OnGameCenterLoginSuccededSignal {get;set;}

		[Inject]
		public GetPersonaWasAuthenticatedByGameCenterSignal GetPersonaWasAuthenticatedByGameCenterSignal {get;set;}

		public const string GAME_CENTER_LOGIN_PROMPT_COUNT = "GameCenterLoginPromptCount";
		public const string GAME_CENTER_MAX_LOGIN_ALLOWED_COUNT = "GameCenterLoginMaxAllowedCount";

		private int MaxLoginAttemptCount;
		/// <summary>
		/// Counts how often the login-view path has been taken. It is mirrored in stored
		/// preferences under GAME_CENTER_LOGIN_PROMPT_COUNT, so Init can read it back.
		/// </summary>
		private int LoginAttemptCount;
		private GameCenterLoginStatus CurrentLoginStatus;
		/// <summary>
		/// Starts at the enum's default value. If the first status passed in equals that default,
		/// no signal is dispatched for it.
		/// </summary>
		private GameCenterLoginStatus PreviousLoginStatus;
		private string GameCenterAuthenticationGameObjectName = "GameCenterAuthenticationManager";

		[PostConstruct]
		public void Init()
		{
			// Both counters must be loaded before ShowLoginToGameCenterScreen compares them.
			// Otherwise they would both be 0, and every call would skip the login view.
			LoginAttemptCount 		= GetLoginAttemptCount();
			MaxLoginAttemptCount 	= GetMaxLoginAttemptCount();
		}

		#region IGameCenterAuthenticationManager
		public string AuthenticatorManagerName
		{
			get{ return GameCenterAuthenticationGameObjectName; }
		}

		public void SendGameCenterObjectNameToPlugin()
		{
			IxlaRiaBridge_SetGameCenterObjectName (AuthenticatorManagerName);
		}

		public void LoginToGameCenter()
		{
			//Dispatch event letting list of subscribers about to attempt login to apple game center
			GetPersonaWasAuthenticatedByGameCenterSignal.Dispatch(true);
			// Dispatches OnGameCenterLoggingInSignal unless the status was already LoggingIn.
			OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);
			IxlaRiaBridge_LoginToGameCenter();
		}

		public void ShowLoginToGameCenterScreen()
		{
			//Dispatch event letting list of subscribers about to attempt login to apple game center
			GetPersonaWasAuthenticatedByGameCenterSignal.Dispatch(false);
			OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);
			CheckAttemptCountAndLoginToGameCenter ();
		}

		public void LoginToGameCenterFromGameSoftRestart(bool wasAuthenticatedByGameCenter)
		{
			//Dispatch event letting list of subscribers about to attempt login to apple game center
			GetPersonaWasAuthenticatedByGameCenterSignal.Dispatch(wasAuthenticatedByGameCenter);
			OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);

			IxlaRiaBridge_LoginFromSoftRestart ();
		}

		private void CheckAttemptCountAndLoginToGameCenter()
		{
			// With the default maximum of 3 and a stored count of 0, the first three calls take
			// the login view and store 1, 2 and 3. The fourth and later calls use the plain login
			// until ResetLoginAttemptCount runs.
			if (LoginAttemptCount < MaxLoginAttemptCount)
			{
				IxlaRiaBridge_LoginToGameCenterFromLoginView();
				LoginAttemptCount = LoginAttemptCount + 1;
				// The count is stored right away, so a later Init continues from it.
				AntPlayerPrefsHelper.SetInt(GAME_CENTER_LOGIN_PROMPT_COUNT, LoginAttemptCount);
			}
			else
			{
				IxlaRiaBridge_LoginToGameCenter();
			}
		}

		private int GetLoginAttemptCount()
		{
			return AntPlayerPrefsHelper.GetInt(GAME_CENTER_LOGIN_PROMPT_COUNT, 0);
		}

		private int GetMaxLoginAttemptCount()
		{
			//The max login count is read from the stored preferences; if it has
			//not been stored yet, the game uses 3.
			
			return AntPlayerPrefsHelper.GetInt(GAME_CENTER_MAX_LOGIN_ALLOWED_COUNT, 3);
		}

		public void ResetLoginAttemptCount()
		{
			// Clears both the field and the stored value, so the login view is offered again on
			// the next calls.
			LoginAttemptCount = 0;
			AntPlayerPrefsHelper.SetInt(GAME_CENTER_LOGIN_PROMPT_COUNT, 0);
		}

		public bool IsLoginInProgress()
		{
			return CurrentLoginStatus == GameCenterLoginStatus.LoggingIn;
		}
		#endregion

		#region IBehaviourCallbackReciever

		public void OnLoginStatusChanged( int LoginStatusValue)
		{
			// The cast accepts any int, even one that is not a defined member. Such a value
			// matches no case and dispatches nothing, but it still becomes PreviousLoginStatus.
			CurrentLoginStatus = (GameCenterLoginStatus)LoginStatusValue;

			if (PreviousLoginStatus != CurrentLoginStatus)
			{
				switch (CurrentLoginStatus)
				{
				case GameCenterLoginStatus.LoggedOut:
					break;
				case GameCenterLoginStatus.LoggingIn:
					OnGameCenterLoggingInSignal.Dispatch();
					break;
				case GameCenterLoginStatus.LoginCancelled:
					OnGameCenterLoginCancelledSignal.Dispatch();
					break;
				case GameCenterLoginStatus.LoggedIn:
					OnGameCenterLoginSuccededSignal.Dispatch();
					break;
				}
			}

			PreviousLoginStatus = CurrentLoginStatus;
		}

		public string GetGameCenterPlayerAlias()
		{
			// Any other status, including LoggingIn, gives an empty alias.
			if (CurrentLoginStatus == GameCenterLoginStatus.LoggedIn)
			{
				return IxlaRiaBridge_GetUserGameCenterAlias();
			}

			return string.Empty;
		}

		#endregion

		#region IxlaRiaPluginExternFunctionImplementations
		static void IxlaRiaBridge_LoginToGameCenter()
		{
		}


		static void IxlaRiaBridge_LoginToGameCenterFromLoginView()
		{
		}

		static void IxlaRiaBridge_SetGameCenterObjectName(string objectName)
		{
		}

		static string IxlaRiaBridge_GetUserGameCenterAlias()
		{
			return string.Empty;
		}

		static void IxlaRiaBridge_LoginFromSoftRestart()
		{
		
		}
		#endregion
	}
}
