using System;

/// <summary>
/// Opaque native handle handed to a callback; only the native side reads it.
/// </summary>
public class NimbleBridge_NetworkConnectionHandle
{
    internal IntPtr handle;

    internal NimbleBridge_NetworkConnectionHandle(IntPtr handle)
    {
        this.handle = handle;
    }
}
