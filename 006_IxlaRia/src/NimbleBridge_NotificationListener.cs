using System;

/// <summary>
/// A handler for named SDK notifications. Register it with NimbleBridge_NotificationCenter; the
/// native listener pointer is kept here for the unregister call.
/// </summary>
public class NimbleBridge_NotificationListener
{
    internal IntPtr listener;
    internal IntPtr callbackData;

    public NotificationCallback Callback { get; private set; }

    public NimbleBridge_NotificationListener(NotificationCallback callback)
    {
        Callback = callback;
    }
}
