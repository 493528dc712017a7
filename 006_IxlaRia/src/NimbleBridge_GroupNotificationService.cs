/*
 * Connects Unity script code to the native group-notification service in the NimbleCInterface
 * library. Connect and each Add...Listener method store the caller's delegate with
 * NimbleBridge_CallbackHelper and pass the IntPtr token they get back, along with a static bridge
 * method, to native code. When native code calls back, the static method recovers the delegate
 * from the token, turns the native values into managed ones, and defers the call through
 * helper.RunOnMainThread. The Add methods return a handle object whose pointer the matching Remove
 * method passes back to native code.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using UnityEngine;

public class NimbleBridge_GroupNotificationService
{

#region Delegates

    public delegate void     ConnectCallback(NimbleBridge_Error error);
    public delegate void     NotificationCallback(GroupNotification notification);
    public delegate void     DisconnectedCallback(NimbleBridge_MessagingService.DisconnectionReason disconnectionReason);

    /// <summary>
    /// These are the signatures native code calls: raw pointers and Int32 codes, plus the
    /// callbackDataPtr token that identifies which managed delegate to run.
    /// </summary>
    private delegate void     BridgeConnectCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void     BridgeNotificationCallback(NativeNotification nativeNotification, IntPtr callbackDataPtr);
    private delegate void     BridgeDisconnectedCallback(Int32 disconnectedReason, IntPtr callbackDataPtr);

#endregion

#region Externals

    // Connection
    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_GroupNotificationService_connect(BridgeConnectCallback callback, IntPtr callbackData);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_GroupNotificationService_disconnect();

    // Notifications
    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_GroupNotificationService_addGroupNotificationListener(BridgeNotificationCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_GroupNotificationService_removeGroupNotificationListener(IntPtr listener);

    [DllImport ("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_GroupNotificationService_addGroupDisconnectedListener(BridgeDisconnectedCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_GroupNotificationService_removeGroupDisconnectedListener(IntPtr listener);

#endregion

#region Constructors

    /// <summary>
    /// Private, so instances come only from GetComponent.
    /// </summary>
    private NimbleBridge_GroupNotificationService() {}

#endregion

#region Types

    /// <summary>
    /// Members take the default values 0 through 7 in declaration order. OnNotificationCallback
    /// casts the native Int32 straight onto them, so reordering or inserting members changes which
    /// type a native number maps to.
    /// </summary>
    public enum NotificationType
    {
        GROUP_JOIN_REQUEST_SENT,
        GROUP_JOIN_REQUEST_ACCEPTED,
        GROUP_JOIN_REQUEST_REJECTED,
        GROUP_INVITATION_SENT,
        GROUP_MEMBER_KICKED,
        GROUP_MEMBER_ADDED,
        MEMBER_ROLE_CHANGED,
        UNDEFINED
    }

    public class NotificationListener
    {
        /// <summary>
        /// Holds the native listener pointer returned by the add call; it is internal so that only
        /// RemoveGroupNotificationListener reads it.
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

    public struct GroupNotification
    {
        public string           fromPersonaId;
        public string           fromDisplayName;
        public string           groupId;
        public string           groupDisplayName;
        public string           newRole;
        public NotificationType type;
    }

    /// <summary>
    /// C# structs default to sequential layout, so this field order decides how the incoming native
    /// struct is read; each IntPtr points to a native string.
    /// </summary>
    private struct NativeNotification
    {
        public IntPtr fromPersonaId;
        public IntPtr fromDisplayName;
        public IntPtr groupId;
        public IntPtr groupDisplayName;
        public IntPtr newRole;
        public Int32  type;
    }

#endregion

#region Connection

    /// <summary>
    /// This method is static and carries the attribute so that ahead-of-time builds can expose it
    /// to native code. Because it is static, the caller's delegate has to travel through
    /// callbackDataPtr rather than as instance state.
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
        // The token returned here comes back as callbackDataPtr in OnConnectCallback, which is the
        // only place the result is reported.
        IntPtr  callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_GroupNotificationService_connect(OnConnectCallback, callbackData);
    }

    public void Disconnect()
    {
        NimbleBridge_GroupNotificationService_disconnect();
    }


    [MonoPInvokeCallback (typeof(BridgeNotificationCallback))]
    private static void OnNotificationCallback(NativeNotification nativeNotification, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper             helper  = NimbleBridge_CallbackHelper.Get();
        GroupNotification notification = new GroupNotification();

        // PtrToStringAuto returns null for a zero pointer, so a field that native code leaves
        // unset reaches the caller as null, not an empty string. The strings are read here, before
        // deferring, so the lambda captures only managed values.
        notification.fromPersonaId     = Marshal.PtrToStringAuto (nativeNotification.fromPersonaId);
        notification.fromDisplayName   = Marshal.PtrToStringAuto (nativeNotification.fromDisplayName);
        notification.groupId           = Marshal.PtrToStringAuto (nativeNotification.groupId);
        notification.groupDisplayName  = Marshal.PtrToStringAuto (nativeNotification.groupDisplayName);
        notification.newRole           = Marshal.PtrToStringAuto (nativeNotification.newRole);
        // The cast is unchecked: native 3 gives GROUP_INVITATION_SENT, while a value such as 12
        // passes through as an unnamed value rather than UNDEFINED.
        notification.type              = (NotificationType)nativeNotification.type;
        NotificationCallback callback  = (NotificationCallback)helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => callback(notification));
    }

    [MonoPInvokeCallback(typeof(BridgeDisconnectedCallback))]
    private static void OnDisconnectedCallback(Int32 disconnectedReason, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper       helper   = NimbleBridge_CallbackHelper.Get();
        DisconnectedCallback callback = (DisconnectedCallback)helper.GetData(callbackDataPtr);
        // The reason code is cast without a range check, so an unknown code reaches the callback
        // as an unnamed DisconnectionReason value.
        helper.RunOnMainThread(() => callback((NimbleBridge_MessagingService.DisconnectionReason)disconnectedReason));
    }

    public NotificationListener AddGroupNotificationListener(NotificationCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // Each call makes a new token and a new native add call, even when the same delegate is
        // passed again.
        return new NotificationListener(NimbleBridge_GroupNotificationService_addGroupNotificationListener(OnNotificationCallback, callbackData));
    }

    public void RemoveGroupNotificationListener(NotificationListener listener)
    {
        // A null listener throws NullReferenceException here, before the native call is made.
        NimbleBridge_GroupNotificationService_removeGroupNotificationListener(listener.listener);
    }

    public DisconnectedListener AddGroupDisconnectedListener (DisconnectedCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        return new DisconnectedListener(NimbleBridge_GroupNotificationService_addGroupDisconnectedListener(OnDisconnectedCallback, callbackData));
    }

    public void RemoveGroupDisconnectedListener(DisconnectedListener listener)
    {
        NimbleBridge_GroupNotificationService_removeGroupDisconnectedListener(listener.listener);
    }

#endregion

#region Static Methods

    /// <summary>
    /// Returns a new wrapper on each call; the wrapper has no fields, so all instances are
    /// interchangeable.
    /// </summary>
    public static NimbleBridge_GroupNotificationService GetComponent ()
    {
        return new NimbleBridge_GroupNotificationService ();
    }

#endregion
}
