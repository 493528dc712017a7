/*
 * Bridges the native Nexus service to managed code. Getters call straight into native code and
 * convert the result. Each request or listener method stores the managed delegate with the shared
 * callback helper and hands native code a static trampoline plus the returned data pointer. When
 * native code calls back, the trampoline turns native structs, maps and arrays into managed
 * values, looks the delegate up by that pointer and queues it on the main thread. Initialize
 * supplies the persona conflict callback, whose resolver is wrapped in a SafeHandle before it
 * reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Has no instance fields; all state is native, so instances from GetComponent are interchangeable.
/// </summary>
public class NimbleBridge_NexusService
{
    private NimbleBridge_NexusService() {}

		[DllImport("NimbleCInterface")]
		private static extern IntPtr NimbleBridge_NexusService_addStatusUpdateListener(BridgeStatusUpdateCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_removeStatusUpdateListener(IntPtr listener);
		[DllImport("NimbleCInterface")]
		private static extern NimbleBridge_Error NimbleBridge_NexusService_initialize(string anonymousSecretKey, BridgePersonaConflictCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern StatusInfoImpl NimbleBridge_NexusService_getStatusInfo();
		[DllImport("NimbleCInterface")]
		private static extern IntPtr NimbleBridge_NexusService_getLoggedInAuthenticators();
		[DllImport("NimbleCInterface")]
		private static extern string NimbleBridge_NexusService_getAccessToken();
		[DllImport("NimbleCInterface")]
		private static extern NimbleBridge_NexusPersona NimbleBridge_NexusService_getPersona();
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_requestPersona(BridgePersonaCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern string NimbleBridge_NexusService_getDisplayName();
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_setDisplayName(string displayName, BridgeDisplayNameCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_requestServerAuthCode(string serverClientId, string scope, BridgeServerAuthCodeCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_requestPersonaForPersonaIds(IntPtr personaIds, BridgePersonasCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_requestPersonaForFriends(string authenticatorType, IntPtr friendIds, BridgePersonasCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusService_requestPersonaForDisplayName(string searchString, BridgePersonaListCallback callback, IntPtr callbackData);

    /// <summary>
    /// Field order and one-byte bool marshalling must match the native struct exactly, or the fields
    /// after status are misread.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct StatusInfoImpl
    {
        public int status;
        [MarshalAs(UnmanagedType.U1)]
        public bool hasPersonaConflict;
        [MarshalAs(UnmanagedType.U1)]
        public bool hasPersonaIdChanged;
        public IntPtr error;

        /// <summary>
        /// Converts the marshalled struct to the public form. Status is cast unchecked, so 3
        /// becomes READY but 7 becomes an unnamed Status, and the error pointer is wrapped as is.
        /// </summary>
        public NimbleBridge_NexusService.StatusInfo ToStatusInfo() {
            return new NimbleBridge_NexusService.StatusInfo{
                status = (NimbleBridge_NexusService.StatusInfo.Status)status,
                hasPersonaConflict = hasPersonaConflict,
                hasPersonaIdChanged = hasPersonaIdChanged,
                error = new NimbleBridge_Error(error)
            };
        }
    };

    /// <summary>
    /// Native layout for a string-to-persona map. Length counts the entries at values, while keys
    /// is a separate string array read without a length. OnPersonasCallback pairs keys[i] with
    /// values[i], so the key array must not be longer than length.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct PersonaMap
    {
        public int length;
        public IntPtr keys;
        public IntPtr values;
    };

    /// <summary>
    /// Public, managed copy of StatusInfoImpl handed to callers and listeners.
    /// </summary>
    public struct StatusInfo {
        public enum Status {
            UNAVAILABLE = 0,
            OFFLINE = 1,
            AUTHENTICATING = 2,
            READY = 3,
        };

        public Status status;
        public bool hasPersonaConflict;
        public bool hasPersonaIdChanged;
        public NimbleBridge_Error error;
    }

		public delegate void StatusUpdateCallback(StatusInfo statusInfo);
		private delegate void BridgeStatusUpdateCallback(StatusInfoImpl statusInfoImpl, IntPtr callbackDataPtr);

		/// <summary>
		/// Opaque token for a registered native listener. Only AddStatusUpdateListener can create
		/// one, and RemoveStatusUpdateListener needs it to remove the listener later.
		/// </summary>
		public class StatusUpdateListener
		{
		    internal StatusUpdateListener(IntPtr listener)
		    {
		        this.listener = listener;
		    }

		    internal IntPtr listener;
		};

		public delegate void PersonaConflictCallback(NimbleBridge_NexusPersonaConflictResolver resolver);
		private delegate void BridgePersonaConflictCallback(IntPtr resolverPtr, IntPtr callbackDataPtr);

		public delegate void DisplayNameCallback(string displayName, NimbleBridge_Error error);
		private delegate void BridgeDisplayNameCallback(string displayName, IntPtr errorPtr, IntPtr callbackDataPtr);

		public delegate void ServerAuthCodeCallback(string authCode, NimbleBridge_Error error);
		private delegate void BridgeServerAuthCodeCallback(string authCode, IntPtr errorPtr, IntPtr callbackDataPtr);

		public delegate void PersonaCallback(NimbleBridge_NexusPersona persona, NimbleBridge_Error error);
    private delegate void BridgePersonaCallback(NimbleBridge_NexusPersona persona, IntPtr errorPtr, IntPtr callbackDataPtr);

	    public delegate void PersonasCallback(Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error);
	    private delegate void BridgePersonasCallback(PersonaMap personaMap, IntPtr errorPtr, IntPtr callbackDataPtr);

	    public delegate void PersonaListCallback(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error error);
	    private delegate void BridgePersonaListCallback(NimbleBridge_NexusPersonaArray personasArray, IntPtr error, IntPtr callbackDataPtr);

    /// <summary>
    /// The struct arrives by value and is converted before the thread hop, so the queued delegate
    /// only sees the managed StatusInfo.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(BridgeStatusUpdateCallback))]
    private static void OnStatusUpdateCallback(StatusInfoImpl statusInfoImpl, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

        StatusInfo statusInfo = statusInfoImpl.ToStatusInfo();


			StatusUpdateCallback callback = (StatusUpdateCallback)callbackHelper.GetData(callbackDataPtr);
			callbackHelper.RunOnMainThread(() => callback(statusInfo));
    }

		/// <summary>
		/// The resolver pointer is wrapped in a SafeHandle at once, so the native resolver is
		/// released when the caller disposes it or the wrapper is finalized.
		/// </summary>
		[AOT.MonoPInvokeCallback(typeof(BridgePersonaConflictCallback))]
		private static void OnPersonaConflictCallback(IntPtr resolverPtr, IntPtr callbackDataPtr) {
			NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

			NimbleBridge_NexusPersonaConflictResolver resolver = new NimbleBridge_NexusPersonaConflictResolver(resolverPtr);


			PersonaConflictCallback callback = (PersonaConflictCallback)callbackHelper.GetData(callbackDataPtr);
			callbackHelper.RunOnMainThread(() => callback(resolver));
		}

		/// <summary>
		/// Wraps the error pointer during the native call and passes the display name, already
		/// marshalled to a managed string, to the delegate on the main thread.
		/// </summary>
		[AOT.MonoPInvokeCallback(typeof(BridgeDisplayNameCallback))]
		private static void OnDisplayNameCallback(string displayName, IntPtr errorPtr, IntPtr callbackDataPtr) {
			NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

			NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);


			DisplayNameCallback callback = (DisplayNameCallback)callbackHelper.GetData(callbackDataPtr);
			callbackHelper.RunOnMainThread(() => callback(displayName, error));
		}

		/// <summary>
		/// Same shape as OnDisplayNameCallback, delivering the auth code and its error.
		/// </summary>
		[AOT.MonoPInvokeCallback(typeof(BridgeServerAuthCodeCallback))]
		private static void OnServerAuthCodeCallback(string authCode, IntPtr errorPtr, IntPtr callbackDataPtr) {
			NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

			NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);


			ServerAuthCodeCallback callback = (ServerAuthCodeCallback)callbackHelper.GetData(callbackDataPtr);
			callbackHelper.RunOnMainThread(() => callback(authCode, error));
		}

    [AOT.MonoPInvokeCallback(typeof(BridgePersonaCallback))]
    private static void OnPersonaCallback(NimbleBridge_NexusPersona persona, IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);


        PersonaCallback callback = (PersonaCallback)callbackHelper.GetData(callbackDataPtr);
        callbackHelper.RunOnMainThread(() => callback(persona, error));
    }

    /// <summary>
    /// Builds the dictionary by position: with length 2 and keys [a, b], a maps to values[0] and b
    /// to values[1]. A repeated key keeps the later value, because the indexer overwrites rather
    /// than throws.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(BridgePersonasCallback))]
    private static void OnPersonasCallback(PersonaMap personaMap, IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);

        Dictionary<string, NimbleBridge_NexusPersona> personas = new Dictionary<string, NimbleBridge_NexusPersona>();

        string[] keys = MarshalUtility.ConvertPtrToArray(personaMap.keys);
        NimbleBridge_NexusPersona[] values = MarshalUtility.ConvertPtrToArray<NimbleBridge_NexusPersona>(personaMap.length, personaMap.values);

        for (var i = 0; i < keys.Length; i++) {
            personas[keys[i]] = values[i];
        }

        PersonasCallback callback = (PersonasCallback)callbackHelper.GetData(callbackDataPtr);
        callbackHelper.RunOnMainThread(() => callback(personas, error));
    }

    /// <summary>
    /// The native array is disposed in finally, before the callback is queued, so only the
    /// converted managed array reaches the caller. If conversion throws, the array is still
    /// disposed and the delegate is never queued.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(BridgePersonaListCallback))]
    private static void OnPersonaListCallback(NimbleBridge_NexusPersonaArray personasArray, IntPtr errorPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

        NimbleBridge_NexusPersona[] personas;
        try {
            personas = MarshalUtility.ConvertPtrToArray<NimbleBridge_NexusPersona>(personasArray.Size, personasArray.Personas);
        }
        finally {
            NimbleBridge_NexusPersonaArray.NimbleBridge_NexusPersonaArray_Dispose(personasArray);
        }

        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);


        PersonaListCallback callback = (PersonaListCallback)callbackHelper.GetData(callbackDataPtr);
        callbackHelper.RunOnMainThread(() => callback(personas, error));
    }

    public static NimbleBridge_NexusService GetComponent() {
        return new NimbleBridge_NexusService();
    }

	    /// <summary>
	    /// One data pointer is made per listener and given to native code with
	    /// OnStatusUpdateCallback; the native listener pointer is wrapped so
	    /// RemoveStatusUpdateListener can pass it back.
	    /// </summary>
	    public StatusUpdateListener AddStatusUpdateListener(StatusUpdateCallback callback) {
        IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
	        return new StatusUpdateListener(NimbleBridge_NexusService_addStatusUpdateListener(OnStatusUpdateCallback, callbackDataPtr));
	    }

	    /// <summary>
	    /// Passes only the native pointer; a null listener throws NullReferenceException here
	    /// before native code is reached.
	    /// </summary>
	    public void RemoveStatusUpdateListener(StatusUpdateListener listener) {
	        NimbleBridge_NexusService_removeStatusUpdateListener(listener.listener);
	    }

	    /// <summary>
	    /// Returns the native error directly rather than through a callback; the conflict callback
	    /// is kept for later calls from native code through OnPersonaConflictCallback.
	    /// </summary>
	    public NimbleBridge_Error Initialize(string anonymousSecretKey, PersonaConflictCallback callback) {
        IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
	        return NimbleBridge_NexusService_initialize(anonymousSecretKey, OnPersonaConflictCallback, callbackDataPtr);
	    }

	    public StatusInfo GetStatusInfo() {
				return NimbleBridge_NexusService_getStatusInfo().ToStatusInfo();
	    }

	    /// <summary>
	    /// Converts the native string array and drops duplicates, so [a, a, b] becomes the two-item
	    /// set {a, b}.
	    /// </summary>
	    public HashSet<string> GetLoggedInAuthenticators() {
		        string[] loggedInAuthenticators = MarshalUtility.ConvertPtrToArray(NimbleBridge_NexusService_getLoggedInAuthenticators());
		        return new HashSet<string>(loggedInAuthenticators);
	    }

	    public string GetAccessToken() {
				return NimbleBridge_NexusService_getAccessToken();
	    }

	    public NimbleBridge_NexusPersona GetPersona() {
				return NimbleBridge_NexusService_getPersona();
	    }

	    /// <summary>
	    /// Asynchronous counterpart to GetPersona; the result comes back through OnPersonaCallback.
	    /// </summary>
	    public void RequestPersona(PersonaCallback callback) {
        IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
						NimbleBridge_NexusService_requestPersona(OnPersonaCallback, callbackDataPtr);
	    }

	    public string GetDisplayName() {
				return NimbleBridge_NexusService_getDisplayName();
	    }

	    /// <summary>
	    /// The name is sent unchanged; the native result and error reach the callback through
	    /// OnDisplayNameCallback.
	    /// </summary>
	    public void SetDisplayName(string displayName, DisplayNameCallback callback) {
        IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
						NimbleBridge_NexusService_setDisplayName(displayName, OnDisplayNameCallback, callbackDataPtr);
	    }

	    public void RequestServerAuthCode(string serverClientId, string scope, ServerAuthCodeCallback callback) {
        IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
						NimbleBridge_NexusService_requestServerAuthCode(serverClientId, scope, OnServerAuthCodeCallback, callbackDataPtr);
	    }

	    /// <summary>
	    /// The id set is marshalled to a native string array that finally disposes as soon as the
	    /// native call returns, so it exists only for that call; the reply arrives later through
	    /// OnPersonasCallback.
	    /// </summary>
	    public void RequestPersonaForPersonaIds(HashSet<string> personaIds, PersonasCallback callback) {
	        // Starts at Zero so that if ConvertArrayToPtr throws, the finally block passes Zero to
	        // DisposeStringArrayPtr.
	        IntPtr personaIdsPtr = IntPtr.Zero;
			try {
					personaIdsPtr = MarshalUtility.ConvertArrayToPtr(personaIds);
					// Registered after the id conversion, so a failed conversion leaves no
					// callback data behind.
					IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
							NimbleBridge_NexusService_requestPersonaForPersonaIds(personaIdsPtr, OnPersonasCallback, callbackDataPtr);
			}
			finally {
				MarshalUtility.DisposeStringArrayPtr(personaIdsPtr);
			}
			}

	    /// <summary>
	    /// Same flow as RequestPersonaForPersonaIds, with the authenticator type sent alongside the
	    /// friend ids.
	    /// </summary>
	    public void RequestPersonaForFriends(string authenticatorType, HashSet<string> friendIds, PersonasCallback callback) {
	        IntPtr friendIdsPtr = IntPtr.Zero;
			try {
					friendIdsPtr = MarshalUtility.ConvertArrayToPtr(friendIds);
					IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
							NimbleBridge_NexusService_requestPersonaForFriends(authenticatorType, friendIdsPtr, OnPersonasCallback, callbackDataPtr);
			}
			finally {
				MarshalUtility.DisposeStringArrayPtr(friendIdsPtr);
			}
	    }

	    /// <summary>
	    /// Unlike the id lookups, results come back as a list rather than a map, through
	    /// OnPersonaListCallback.
	    /// </summary>
	    public void RequestPersonaForDisplayName(string searchString, PersonaListCallback callback) {
        IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
						NimbleBridge_NexusService_requestPersonaForDisplayName(searchString, OnPersonaListCallback, callbackDataPtr);
	    }
}
