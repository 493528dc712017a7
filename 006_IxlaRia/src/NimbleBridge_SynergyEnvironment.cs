using System;
using System.Runtime.InteropServices;

/// <summary>
/// The device and player ids the SDK's servers know this install by.
/// </summary>
public class NimbleBridge_SynergyEnvironment
{
    /// <summary>
    /// The returned string is marshaled into a managed string on every call.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_SynergyEnvironment_getEADeviceId();

    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_SynergyEnvironment_getSynergyId();

    private NimbleBridge_SynergyEnvironment() {}

    /// <summary>
    /// A new instance per call; the class holds no state.
    /// </summary>
    public static NimbleBridge_SynergyEnvironment GetComponent() {
        return new NimbleBridge_SynergyEnvironment();
    }

    public string GetEADeviceId() {
        return NimbleBridge_SynergyEnvironment_getEADeviceId();
    }

    public string GetSynergyId() {
        return NimbleBridge_SynergyEnvironment_getSynergyId();
    }
}
