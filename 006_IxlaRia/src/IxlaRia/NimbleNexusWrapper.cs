using System;
using System.Collections.Generic;
using BravoNor.Identity;

namespace IxlaRia
{
	/// <summary>
	/// Wraps the identity service: sign-in, the player's persona and display name, and persona
	/// look-ups. It is also the app's NimbleNexus.
	/// </summary>
	public class NimbleNexusWrapper : NimbleNexus
	{
		private readonly NimbleBridge_NexusService WrappedNexusService;

		public NimbleNexusWrapper()
		{
			WrappedNexusService = NimbleBridge_NexusService.GetComponent();
		}

		/// <summary>
		/// Initializing gives back an error object rather than throwing; test it with IsError.
		/// </summary>
		public NimbleBridge_Error Initialize(string anonymousSecretKey, NimbleBridge_NexusService.PersonaConflictCallback callback)
		{
			return WrappedNexusService.Initialize(anonymousSecretKey, callback);
		}

		public void RequestPersona(NimbleBridge_NexusService.PersonaCallback callback)
		{
			WrappedNexusService.RequestPersona(callback);
		}

		public NimbleBridge_NexusPersona GetPersona()
		{
			return WrappedNexusService.GetPersona();
		}

		/// <summary>
		/// Both a null reference and a null-valued error count as success; only a present, non-null
		/// error is an error.
		/// </summary>
		public bool IsError(NimbleBridge_Error error)
		{
			return error != null && !error.IsNull();
		}

		public NimbleBridge_NexusService.StatusInfo GetStatusInfo()
		{
			return WrappedNexusService.GetStatusInfo();
		}

		public string GetAccessToken()
		{
			return WrappedNexusService.GetAccessToken();
		}

		/// <summary>
		/// Keep the listener returned here; it is what RemoveStatusUpdateListener takes.
		/// </summary>
		public NimbleBridge_NexusService.StatusUpdateListener AddStatusUpdateListener(NimbleBridge_NexusService.StatusUpdateCallback callback)
		{
			return WrappedNexusService.AddStatusUpdateListener(callback);
		}

		public void RemoveStatusUpdateListener(NimbleBridge_NexusService.StatusUpdateListener listener)
		{
			WrappedNexusService.RemoveStatusUpdateListener(listener);
		}

		public string GetDisplayName()
		{
			return WrappedNexusService.GetDisplayName();
		}

		public void SetDisplayName(string displayName, Action<string, NimbleBridge_Error> callback)
		{
			WrappedNexusService.SetDisplayName(displayName, new NimbleBridge_NexusService.DisplayNameCallback(callback));
		}

		/// <summary>
		/// Same request as GetPersonaByDisplayName, but it takes the service's callback type as it
		/// is.
		/// </summary>
		public void GetPersonaForDisplayName(string displayName, NimbleBridge_NexusService.PersonaListCallback callback)
		{
			WrappedNexusService.RequestPersonaForDisplayName(displayName, callback);
		}

		/// <summary>
		/// A null Action throws here when the delegate is built.
		/// </summary>
		public void GetPersonaByDisplayName(string displayName, Action<NimbleBridge_NexusPersona[], NimbleBridge_Error> callback)
		{
			WrappedNexusService.RequestPersonaForDisplayName(displayName, new NimbleBridge_NexusService.PersonaListCallback(callback));
		}

		/// <summary>
		/// A set is passed, so no id is asked for twice.
		/// </summary>
		public void RequestPersonaForPersonaIds(HashSet<string> personaIds, Action<Dictionary<string, NimbleBridge_NexusPersona>, NimbleBridge_Error> callback)
		{
			WrappedNexusService.RequestPersonaForPersonaIds(personaIds, new NimbleBridge_NexusService.PersonasCallback(callback));
		}

		/// <summary>
		/// The personas of the friends known to another authenticator (for example Facebook), by
		/// their ids there.
		/// </summary>
		public void RequestPersonaForFriends(string authenticatorType, HashSet<string> friendIds, Action<Dictionary<string, NimbleBridge_NexusPersona>, NimbleBridge_Error> callback)
		{
			WrappedNexusService.RequestPersonaForFriends(authenticatorType, friendIds, new NimbleBridge_NexusService.PersonasCallback(callback));
		}

		public HashSet<string> GetLoggedInAuthenticators()
		{
			return WrappedNexusService.GetLoggedInAuthenticators();
		}
	}
}
