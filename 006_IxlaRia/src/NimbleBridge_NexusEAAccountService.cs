/*
 * Wraps the native account calls for email login and registration. State and logout are plain
 * synchronous calls, while login, registration and code resend take a managed callback. Each of
 * those methods stores its RequestCallback with the shared callback helper and passes the returned
 * data pointer to native code along with the static OnRequestCallback. Native code later hands
 * that pointer back, so the delegate can be found and run on the main thread with parsed JSON and
 * an error wrapper.
 */
using System;
using System.Runtime.InteropServices;
using SimpleJSON;

/// <summary>
/// Holds no instance fields, so every instance from GetComponent is interchangeable and all state
/// lives on the native side.
/// </summary>
public class NimbleBridge_NexusEAAccountService
{
    private NimbleBridge_NexusEAAccountService() {}

		[DllImport("NimbleCInterface")]
		private static extern int NimbleBridge_NexusEAAccount_getState();
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusEAAccount_loginWithPassword(string email, string password, BridgeRequestCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusEAAccount_loginWithCode(string email, string code, BridgeRequestCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusEAAccount_logout();
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusEAAccount_registerEmail(string email, string dob, string languageCode, string countryCode, BridgeRequestCallback callback, IntPtr callbackData);
		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusEAAccount_resendRegistrationCode(string email, BridgeRequestCallback callback, IntPtr callbackData);

		/// <summary>
		/// Values must match the integers returned by the native getState.
		/// </summary>
		public enum State {
				LOGGED_IN = 0,
				LOGGED_OUT = 1
		};

		public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);
		private delegate void BridgeRequestCallback(string data, IntPtr errorPtr, IntPtr callbackDataPtr);

		/// <summary>
		/// Static and marked for AOT so native code can call it directly. The data string is parsed
		/// and the error pointer wrapped during the native call; only the user delegate runs later,
		/// on the main thread.
		/// </summary>
		[AOT.MonoPInvokeCallback(typeof(BridgeRequestCallback))]
		private static void OnRequestCallback(string data, IntPtr errorPtr, IntPtr callbackDataPtr) {
			NimbleBridge_CallbackHelper callbackHelper = NimbleBridge_CallbackHelper.Get();

			JSONNode json = JSON.Parse(data);

			NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);

			RequestCallback callback = (RequestCallback)callbackHelper.GetData(callbackDataPtr);

			callbackHelper.RunOnMainThread(() => callback(json, error));
		}

    public static NimbleBridge_NexusEAAccountService GetComponent() {
        return new NimbleBridge_NexusEAAccountService();
    }

		/// <summary>
		/// A native value other than 0 or 1 casts without error to an unnamed State, so for 2
		/// neither LOGGED_IN nor LOGGED_OUT compares equal.
		/// </summary>
		public State GetState() {
				return (State)NimbleBridge_NexusEAAccount_getState();
		}

		/// <summary>
		/// The callback is registered before the native call so the data pointer already exists if
		/// native code replies; the result comes through OnRequestCallback, not as a return value.
		/// </summary>
		public void LoginWithPassword(string email, string password, RequestCallback callback) {
			IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      IntPtr scopesPtr = IntPtr.Zero;

			try {
				NimbleBridge_NexusEAAccount_loginWithPassword(email, password, OnRequestCallback, callbackDataPtr);
			}
			finally {
				MarshalUtility.DisposeStringArrayPtr(scopesPtr);
			}
		}

		public void LoginWithCode(string email, string code, RequestCallback callback) {
			IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      IntPtr scopesPtr = IntPtr.Zero;

			try {
				NimbleBridge_NexusEAAccount_loginWithCode(email, code, OnRequestCallback, callbackDataPtr);
			}
			finally {
				MarshalUtility.DisposeStringArrayPtr(scopesPtr);
			}
		}

		public void Logout() {
				NimbleBridge_NexusEAAccount_logout();
		}

		/// <summary>
		/// The date of birth, language and country strings are passed on as given, with no format
		/// check here.
		/// </summary>
		public void RegisterEmail(string email, string dob, string languageCode, string countryCode, RequestCallback callback) {
			IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      IntPtr scopesPtr = IntPtr.Zero;

			try {
				NimbleBridge_NexusEAAccount_registerEmail(email, dob, languageCode, countryCode, OnRequestCallback, callbackDataPtr);
			}
			finally {
				MarshalUtility.DisposeStringArrayPtr(scopesPtr);
			}
		}

		public void ResendRegistrationCode(string email, RequestCallback callback) {
			IntPtr callbackDataPtr = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      IntPtr scopesPtr = IntPtr.Zero;

			try {
				NimbleBridge_NexusEAAccount_resendRegistrationCode(email, OnRequestCallback, callbackDataPtr);
			}
			finally {
				MarshalUtility.DisposeStringArrayPtr(scopesPtr);
			}
		}
}
