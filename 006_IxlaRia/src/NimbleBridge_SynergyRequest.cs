using System;

/// <summary>
/// Opaque native handle handed to a callback; only the native side reads it.
/// </summary>
public class NimbleBridge_SynergyRequest
{
    internal IntPtr handle;

    internal NimbleBridge_SynergyRequest(IntPtr handle)
    {
        this.handle = handle;
    }
}
