using System;
using System.Runtime.InteropServices;

/// <summary>
/// A plain text chat message; its text is read from the native message.
/// </summary>
public class NimbleBridge_ChatMessage : NimbleBridge_MessagingMessage {

    [DllImport("NimbleCInterface")]
    static extern string NimbleBridge_ChatMessage_getText(NimbleBridge_MessagingMessage wrapper);

    internal NimbleBridge_ChatMessage(IntPtr handle) : base(handle) { }

    public string GetText() {
        return NimbleBridge_ChatMessage_getText(this);
    }
}
