/*
 * Connects Unity script code to native inbox calls: fetching inbox messages with or without a
 * cursor, and sending or fetching broadcasts. Each public method stores the caller's delegate with
 * NimbleBridge_CallbackHelper and passes the returned token with a static handler. That handler
 * converts the native arrays and pointers to managed objects, recovers the delegate, and defers
 * the call through RunOnMainThread. A cursor delivered with one fetch can be passed back into the
 * cursor overload.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using UnityEngine;

public class NimbleBridge_InboxService
{
#region Delegates
    /// <summary>
    /// The message arrays arrive by value, each carrying a Size count and a Messages pointer that
    /// the handlers convert.
    /// </summary>
    private delegate void     BridgeFetchInboxCallback(NimbleBridge_MessagingInboxMessageArray messageArray, IntPtr cursorPtr, IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void     BridgeInboxCallback(IntPtr errorPtr, IntPtr callbackDataPtr);
    private delegate void     BridgeBroadcastCallback(NimbleBridge_MessagingBroadcastMessageArray messageArray, IntPtr errorPtr, IntPtr callbackDataPtr);
#endregion

#region Externals

    // Inbox Service
    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxService_fetchInboxMessages(Int32 maxResults, BridgeFetchInboxCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxService_fetchInboxMessagesWithCursor(NimbleBridge_InboxCursor cursor, Int32 maxResults, BridgeFetchInboxCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxService_deleteMessages(IntPtr messageIds, BridgeInboxCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxService_updateReadStatus(IntPtr messageIds, bool readStatus, BridgeInboxCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxService_sendBroadcastMessage(NimbleBridge_OutgoingBroadcast message, BridgeBroadcastCallback callback, IntPtr callbackData);

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_InboxService_fetchBroadcast(string broadcastId, BridgeBroadcastCallback callback, IntPtr callbackData);

#endregion

#region Constructors

    private NimbleBridge_InboxService() {}

#endregion

#region FetchInboxMessages

    /// <summary>
    /// Handles native calls that report only an error, which matches BridgeInboxCallback.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeInboxCallback))]
    private static void OnInboxCallback(IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper  helper = NimbleBridge_CallbackHelper.Get();
        NimbleBridge_Error  error  = new NimbleBridge_Error(errorPtr);
        InboxCallback   callback = (InboxCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => callback(error));
    }

    [MonoPInvokeCallback(typeof(BridgeFetchInboxCallback))]
    private static void OnFetchInboxCallback(NimbleBridge_MessagingInboxMessageArray messageArray, IntPtr cursorPtr, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper           helper   = NimbleBridge_CallbackHelper.Get();
        // The conversion happens inside the native callback, before deferring, so the lambda
        // captures a managed array.
        NimbleBridge_MessagingInboxMessage[] messages = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingInboxMessage>(messageArray.Size, messageArray.Messages);
        // The cursor takes ownership of cursorPtr even when it is zero; a zero pointer makes
        // IsInvalid true, so native dispose is never called for it. Otherwise, disposing or
        // finalizing the cursor passed to the callback frees the native cursor.
        NimbleBridge_InboxCursor        cursor   = new NimbleBridge_InboxCursor(cursorPtr);
        NimbleBridge_Error               error    = new NimbleBridge_Error(errorPtr);
        FetchInboxCallback     callback = (FetchInboxCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => callback(messages, cursor, error));
    }

    [MonoPInvokeCallback(typeof(BridgeBroadcastCallback))]
    private static void OnBroadcastCallback(NimbleBridge_MessagingBroadcastMessageArray messageArray, IntPtr errorPtr, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper           helper   = NimbleBridge_CallbackHelper.Get();
        NimbleBridge_MessagingBroadcastMessageImpl[] impls = MarshalUtility.ConvertPtrToArray<NimbleBridge_MessagingBroadcastMessageImpl>(messageArray.Size, messageArray.Messages);
        // With Size 0 both arrays are empty and the loop does nothing, so the callback still
        // receives an empty array along with the error.
        NimbleBridge_MessagingBroadcastMessage[] messages = new NimbleBridge_MessagingBroadcastMessage[impls.Length];
        for (int i = 0; i < messages.Length; ++i)
        {
            messages[i] = impls[i].ToMessage();
        }

        NimbleBridge_Error               error    = new NimbleBridge_Error(errorPtr);
        BroadcastCallback callback = (BroadcastCallback)helper.GetData(callbackDataPtr);

        helper.RunOnMainThread(() => callback(messages, error));
    }

    public static NimbleBridge_InboxService GetComponent()
    {
        return new NimbleBridge_InboxService();
    }

    public void FetchInboxMessages(FetchInboxCallback callback, Int32 maxResults)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // maxResults is passed through unchanged, with no range check on the managed side.
        NimbleBridge_InboxService_fetchInboxMessages(maxResults, OnFetchInboxCallback, callbackData);
    }

    public void FetchInboxMessages(FetchInboxCallback callback, NimbleBridge_InboxCursor cursor, Int32 maxResults)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // Passing the SafeHandle keeps the cursor from being released while the native call runs.
        // Both overloads report through OnFetchInboxCallback.
        NimbleBridge_InboxService_fetchInboxMessagesWithCursor(cursor, maxResults, OnFetchInboxCallback, callbackData);
    }

    public void SendBroadcastMessage(NimbleBridge_OutgoingBroadcast broadcast, BroadcastCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        // Sending and fetching a broadcast share OnBroadcastCallback, so both report results in
        // the same shape.
        NimbleBridge_InboxService_sendBroadcastMessage(broadcast, OnBroadcastCallback, callbackData);
    }

    public void FetchBroadcast(string broadcastId, BroadcastCallback callback)
    {
        IntPtr callbackData = NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
        NimbleBridge_InboxService_fetchBroadcast(broadcastId, OnBroadcastCallback, callbackData);
    }
#endregion

}
