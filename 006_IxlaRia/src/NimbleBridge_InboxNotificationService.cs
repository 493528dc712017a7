/*
 * Connects Unity script code to the native inbox-notification service, using the same pattern as
 * the group service. Connect and each Add...Listener method store the caller's delegate with
 * NimbleBridge_CallbackHelper and pass the returned token, together with a static bridge method,
 * to native code. That method recovers the delegate from the token, copies the notification into
 * managed values, and defers the call through RunOnMainThread. The Add methods return a handle
 * whose pointer the matching Remove method passes back to native code.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using UnityEngine;

public class NimbleBridge_InboxNotificationService
{

#region Delegates

    public delegate void     ConnectCallback(NimbleBridge_Error error);
    public delegate void     NotificationCallback(InboxNotification notification);
    public delegate void     DisconnectedCallback(NimbleBridge_MessagingService.DisconnectionReason disconnectionReason);

    /// <summary>
    /// These are the signatures native code calls: raw pointers and Int32 codes, plus the token
    /// that selects the managed delegate to run.
    /// </summary>
    private delegate void     BridgeConnectCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void     BridgeNotificationCallback(NativeNotification nativeNotification, IntPtr callbackDataPtr);
    private delegate void     BridgeDisconnectedCallback(Int32 disconnectedReason, IntPtr callbackDataPtr);

#endregion

#region Externals

    // Connection
    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxNotificationService_connect(BridgeConnectCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_InboxNotificationService_disconnect();

    // Notifications
    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_InboxNotificationService_addInboxNotificationListener(BridgeNotificationCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxNotificationService_removeInboxNotificationListener(IntPtr listener);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_InboxNotificationService_addInboxDisconnectedListener(BridgeDisconnectedCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxNotificationService_removeInboxDisconnectedListener(IntPtr listener);

#endregion

#region Constructors

    /// <summary>
    /// Private, so instances come only from GetComponent.
    /// </summary>
    private NimbleBridge_InboxNotificationService() {}

#endregion

#region Types

    /// <summary>
    /// NEW_INBOX_MESSAGE is 0 and UNDEFINED is 1. The native Int32 is cast straight onto these
    /// values, so their order must stay fixed.
    /// </summary>
    public enum NotificationType
    {
        NEW_INBOX_MESSAGE,
        UNDEFINED
    }

    public class NotificationListener
    {
        /// <summary>
        /// Holds the native listener pointer from the add call; only
        /// RemoveInboxNotificationListener reads it.
        /// </summary>
        internal IntPtr     listener;

        internal NotificationListener(IntPtr listener)
        {
            this.listener = listener;
        }
    }

    public class DisconnectedListener
    {
        internal IntPtr     listener;

        internal DisconnectedListener(IntPtr listener)
        {
            this.listener = listener;
        }
    }

    public struct InboxNotification
    {
        public string           fromPersonaId;
        public string           fromDisplayName;
        public string           inboxMessageType;
        public NotificationType type;
    }

    /// <summary>
    /// Sequential layout is the C# default, so this field order decides how the incoming native
    /// struct is read; each IntPtr points to a native string.
    /// </summary>
    private struct NativeNotification
    {
        public IntPtr fromPersonaId;
        public IntPtr fromDisplayName;
        public IntPtr inboxMessageType;
        public Int32  type;
    }

#endregion

#region Connection

    /// <summary>
    /// This method is static and carries the attribute so that ahead-of-time builds can call it
    /// from native code. The target delegate is found through callbackDataPtr, not through an
    /// instance.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeConnectCallback))]
    private static void OnConnectCallback(IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper  helper   = NimbleBridge_CallbackHelper.Get();
        NimbleBridge_Error error = new NimbleBridge_Error(errorPtr);
        ConnectCallback callback = (ConnectCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => callback(error));
    }

    public void Connect(ConnectCallback callback)
    {
        // The token created here is what OnConnectCallback receives as callbackDataPtr; the only
        // result is delivered through the callback.
        IntPtr  callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_InboxNotificationService_connect(OnConnectCallback, callbackData);
    }

    public void Disconnect()
    {
        NimbleBridge_InboxNotificationService_disconnect();
    }


    [MonoPInvokeCallback (typeof(BridgeNotificationCallback))]
    private static void OnNotificationCallback(NativeNotification nativeNotification, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper             helper  = NimbleBridge_CallbackHelper.Get();
        InboxNotification notification = new InboxNotification();

        // PtrToStringAuto turns a zero pointer into null, so missing native fields arrive as null.
        // Copying the strings here means the deferred lambda holds no raw pointers.
        notification.fromPersonaId     = Marshal.PtrToStringAuto (nativeNotification.fromPersonaId);
        notification.fromDisplayName   = Marshal.PtrToStringAuto (nativeNotification.fromDisplayName);
        notification.inboxMessageType  = Marshal.PtrToStringAuto (nativeNotification.inboxMessageType);
        // The cast is unchecked: native 0 gives NEW_INBOX_MESSAGE, while 5 passes through as an
        // unnamed value rather than UNDEFINED.
        notification.type              = (NotificationType)nativeNotification.type;
        NotificationCallback callback  = (NotificationCallback)helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => callback(notification));
    }

    [MonoPInvokeCallback(typeof(BridgeDisconnectedCallback))]
    private static void OnDisconnectedCallback(Int32 disconnectedReason, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        DisconnectedCallback callback = (DisconnectedCallback)helper.GetData(callbackDataPtr);
        // The code is cast unchecked, so an unknown reason reaches the callback as an unnamed
        // DisconnectionReason.
        helper.RunOnMainThread(() => callback((NimbleBridge_MessagingService.DisconnectionReason)disconnectedReason));
    }

    public NotificationListener AddInboxNotificationListener(NotificationCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // Every call creates a fresh token and makes a new native add call, even when the same
        // delegate is passed again.
        return new NotificationListener(NimbleBridge_InboxNotificationService_addInboxNotificationListener(OnNotificationCallback, callbackData));
    }

    public void RemoveInboxNotificationListener(NotificationListener listener)
    {
        // A null listener throws NullReferenceException before the native call is made.
        NimbleBridge_InboxNotificationService_removeInboxNotificationListener(listener.listener);
    }

    public DisconnectedListener AddInboxDisconnectedListener (DisconnectedCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        return new DisconnectedListener(NimbleBridge_InboxNotificationService_addInboxDisconnectedListener(OnDisconnectedCallback, callbackData));
    }

    public void RemoveInboxDisconnectedListener(DisconnectedListener listener)
    {
        NimbleBridge_InboxNotificationService_removeInboxDisconnectedListener(listener.listener);
    }

#endregion

#region Static Methods

    /// <summary>
    /// Returns a new, stateless wrapper on each call, so every instance reaches the same native
    /// service.
    /// </summary>
    public static NimbleBridge_InboxNotificationService GetComponent ()
    {
        return new NimbleBridge_InboxNotificationService ();
    }

#endregion
}
