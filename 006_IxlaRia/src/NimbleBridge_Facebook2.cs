/*
 * Wraps the native Facebook functions of NimbleCInterface behind delegates, using a two-step
 * callback route. Each call that expects a reply registers the caller's delegate with
 * NimbleBridge_CallbackHelper and receives an IntPtr handle. It then passes that handle to native
 * code along with a static trampoline, OnStateChanged or OnRequest. When native code calls the
 * trampoline, the trampoline looks up the delegate by its handle, converts the arguments and
 * queues the delegate through RunOnMainThread. Permission and parameter buffers are freed in
 * finally blocks once the native call returns. Instances hold no fields, so GetComponent creates a
 * fresh but equivalent object on each call.
 */
using AOT;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using SimpleJSON;

public class NimbleBridge_Facebook2
{
   //
   // PUBLIC TYPES
   // ----------------------------------------------------------------

   public class StateChangedListener { internal IntPtr listener; internal StateChangedListener(IntPtr listener) { this.listener = listener; } }

   /// <summary>
   /// OnStateChanged casts the native int straight to this enum, mapping 0 to LOGGED_IN and 1 to
   /// LOGGED_OUT. Reordering the members would change which state callers see.
   /// </summary>
   public enum State
   {
      LOGGED_IN,
      LOGGED_OUT
   }

   public delegate void StateChangedCallback(State state);
   public delegate void RequestCallback(JSONNode data, NimbleBridge_Error error);

   
   //
   // PRIVATE TYPES
   // ----------------------------------------------------------------
   
   private delegate void BridgeStateChangedCallback(int state, IntPtr callbackDataPtr);
   /// <summary>
   /// The trailing IntPtr in both signatures is the handle from MakeCallbackData, which native code
   /// passes back so the static trampoline can find the caller's delegate.
   /// </summary>
   private delegate void BridgeRequestCallback(string data, IntPtr error, IntPtr callbackDataPtr);


   private NimbleBridge_Facebook2()
   {
   }

   public static NimbleBridge_Facebook2 GetComponent()
   {
      return new NimbleBridge_Facebook2();
   }

   public StateChangedListener AddStateChangedListener(StateChangedCallback callback)
   {
      IntPtr data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      // The native listener pointer is kept inside StateChangedListener and is the value
      // RemoveStateChangedListener hands back to native code.
      return new StateChangedListener(NimbleBridge_Facebook2_addStateChangedListener(OnStateChanged, data));
   }

   public void RemoveStateChangedListener(StateChangedListener listener)
   {
      NimbleBridge_Facebook2_removeStateChangedListener(listener.listener);
   }

   public void Login(string[] permissions, RequestCallback callback)
   {
      IntPtr data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      // Starting at Zero gives the finally block a defined value to dispose if ConvertArrayToPtr
      // throws before assigning.
      IntPtr permissionsPtr = IntPtr.Zero;
      try
      {
         permissionsPtr = MarshalUtility.ConvertArrayToPtr(permissions);
         NimbleBridge_Facebook2_login(permissionsPtr, OnRequest, data);
      }
      finally
      {
         // This runs after the native login call has returned, so the permissions buffer only has
         // to live for the duration of that call.
         MarshalUtility.DisposeStringArrayPtr(permissionsPtr);
      }
   }

   public void Logout()
   {
      NimbleBridge_Facebook2_logout();
   }

   public string GetAccessToken()
   {
      return NimbleBridge_Facebook2_getAccessToken();
   }

   public void SendAppRequest(Dictionary<string, string> parameters, string message, RequestCallback callback)
   {
      IntPtr data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      // The conversion happens outside the try block, so the finally block only runs once a map
      // pointer exists to dispose.
      IntPtr parametersPtr = MarshalUtility.ConvertDictionaryToPtr(parameters);
      try
      {
         NimbleBridge_Facebook2_sendAppRequest(parametersPtr, message, OnRequest, data);
      }
      finally
      {
         // The map is freed as soon as the native call returns, so native code must not rely on it
         // after that point.
         MarshalUtility.DisposeMapPtr(parametersPtr);
      }
   }

   public void RequestUserInfo(Dictionary<string, string> parameters, RequestCallback callback)
   {
      IntPtr data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      IntPtr parametersPtr = MarshalUtility.ConvertDictionaryToPtr(parameters);
      try
      {
         NimbleBridge_Facebook2_requestUserInfo(parametersPtr, OnRequest, data);
      }
      finally
      {
         MarshalUtility.DisposeMapPtr(parametersPtr);
      }
   }

   public void RequestFriends(Dictionary<string, string> parameters, RequestCallback callback)
   {
      IntPtr data = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
      IntPtr parametersPtr = MarshalUtility.ConvertDictionaryToPtr(parameters);
      try
      {
         NimbleBridge_Facebook2_requestFriends(parametersPtr, OnRequest, data);
      }
      finally
      {
         MarshalUtility.DisposeMapPtr(parametersPtr);
      }
   }


   //---------------------------------------------------------------
   //                     PRIVATE
   //---------------------------------------------------------------

   [DllImport ("NimbleCInterface")] private static extern IntPtr NimbleBridge_Facebook2_addStateChangedListener(BridgeStateChangedCallback callback, IntPtr callbackData);
   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_Facebook2_removeStateChangedListener(IntPtr listener);

   [DllImport ("NimbleCInterface")] private static extern int NimbleBridge_Facebook2_getState();

   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_Facebook2_login(IntPtr permissions, BridgeRequestCallback callback, IntPtr callbackData);
   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_Facebook2_logout();
   [DllImport ("NimbleCInterface")] private static extern string NimbleBridge_Facebook2_getAccessToken();

   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_Facebook2_sendAppRequest(IntPtr parameters, string message, BridgeRequestCallback callback, IntPtr callbackData);

   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_Facebook2_requestUserInfo(IntPtr parameters, BridgeRequestCallback callback, IntPtr callbackData);

   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_Facebook2_requestFriends(IntPtr parameters, BridgeRequestCallback callback, IntPtr callbackData);

   /// <summary>
   /// MonoPInvokeCallback lets this static method be handed to native code as a function pointer
   /// under AOT compilation.
   /// </summary>
   [MonoPInvokeCallback(typeof(BridgeStateChangedCallback))]
   private static void OnStateChanged(int state, IntPtr callbackDataPtr)
   {
      NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
      object callbackData = helper.GetData(callbackDataPtr);
      StateChangedCallback callback = (StateChangedCallback)callbackData;
      // The delegate is queued through RunOnMainThread, so the caller's code runs on the main
      // thread rather than on the thread native code called in on.
      helper.RunOnMainThread(() => callback((State)state));
   }

   [MonoPInvokeCallback(typeof (BridgeRequestCallback))]
   private static void OnRequest(string data, IntPtr errorPtr, IntPtr callbackDataPtr)
   {
      NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
      // The JSON is parsed and the error is wrapped before dispatch, so the callback receives
      // ready objects. NimbleBridge_Error is built even when errorPtr carries no error.
      JSONNode json = SimpleJSON.JSON.Parse(data);
      NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
      object callbackData = helper.GetData(callbackDataPtr);
      RequestCallback callback = (RequestCallback)callbackData;
      helper.RunOnMainThread(() => callback(json, error));
   }
}
