using System;

/// <summary>
/// Opaque native handle handed to a callback; only the native side reads it.
/// </summary>
public class NimbleBridge_SynergyNetworkConnectionHandle
{
    internal IntPtr handle;

    internal NimbleBridge_SynergyNetworkConnectionHandle(IntPtr handle)
    {
        this.handle = handle;
    }
}
