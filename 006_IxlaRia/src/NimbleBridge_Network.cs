using System;
using System.Runtime.InteropServices;

/// <summary>
/// Network reachability as the SDK sees it. A change is announced through the notification center
/// as "nimble.notification.networkStatusChange".
/// </summary>
public class NimbleBridge_Network
{
    /// <summary>
    /// The values are the native status integers.
    /// </summary>
    public enum NimbleBridge_Network_Status {
        STATUS_UNKNOWN = 0,
        STATUS_NONE = 1,
        STATUS_DEAD = 2,
        STATUS_OK = 3
    };

    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_Network_getStatus();

    [DllImport("NimbleCInterface")]
    private static extern bool NimbleBridge_Network_isNetworkWifi();

    private NimbleBridge_Network() {}

    public static NimbleBridge_Network GetComponent() {
        return new NimbleBridge_Network();
    }

    public NimbleBridge_Network_Status GetNetworkStatus() {
        return (NimbleBridge_Network_Status)NimbleBridge_Network_getStatus();
    }

    public bool IsNetworkWifi() {
        return NimbleBridge_Network_isNetworkWifi();
    }
}
