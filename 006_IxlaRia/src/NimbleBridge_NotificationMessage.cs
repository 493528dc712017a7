/*
 * Wraps a notification message, created by PtrToMessage when the native probe accepts the handle;
 * it reads the notification type from native code.
 */
using System.Runtime.InteropServices;

public class NimbleBridge_NotificationMessage : NimbleBridge_MessagingMessage {

    [DllImport("NimbleCInterface")]
    static extern int NimbleBridge_NotificationMessage_getNotificationType(NimbleBridge_MessagingMessage wrapper);

    internal NimbleBridge_NotificationMessage(System.IntPtr handle) : base(handle) { }

    /// <summary>
    /// The wrapper itself is passed to native code, and the returned int is cast unchecked to
    /// NimbleBridge_NotificationType.
    /// </summary>
    public NimbleBridge_NotificationType GetNotificationType() {
        return (NimbleBridge_NotificationType) NimbleBridge_NotificationMessage_getNotificationType(this);
    }
}
