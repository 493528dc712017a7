using System;
using System.Runtime.InteropServices;

/// <summary>
/// A game-defined message: a custom type name and a payload string, sent to one recipient. Created
/// here for sending, or wrapped around a received native message.
/// </summary>
public class NimbleBridge_CustomMessage : NimbleBridge_MessagingMessage {

    [DllImport("NimbleCInterface")]
    static extern IntPtr NimbleBridge_CustomMessage_create(string recipientUserId, string customType, string payload);

    [DllImport("NimbleCInterface")]
    static extern string NimbleBridge_CustomMessage_getCustomType(NimbleBridge_MessagingMessage wrapper);

    [DllImport("NimbleCInterface")]
    static extern string NimbleBridge_CustomMessage_getPayload(NimbleBridge_MessagingMessage wrapper);

    internal NimbleBridge_CustomMessage(IntPtr handle) : base(handle) { }

    public NimbleBridge_CustomMessage(string recipientUserId, string customType, string payload)
        : base(NimbleBridge_CustomMessage_create(recipientUserId, customType, payload)) { }

    public string GetCustomType() {
        return NimbleBridge_CustomMessage_getCustomType(this);
    }

    public string GetPayload() {
        return NimbleBridge_CustomMessage_getPayload(this);
    }
}
