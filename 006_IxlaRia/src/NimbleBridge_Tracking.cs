using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Hands tracking events, each a type name and string parameters, to the SDK.
/// </summary>
public class NimbleBridge_Tracking
{
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Tracking_logEvent(string type, IntPtr parameters);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Tracking_setEnabled(bool enabled);

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Tracking_addCustomSessionValue(string key, string value);

    private NimbleBridge_Tracking() {}

    public static NimbleBridge_Tracking GetComponent() {
        return new NimbleBridge_Tracking();
    }

    public void LogEvent(string type, Dictionary<string, string> parameters) {
        IntPtr parametersPtr = IntPtr.Zero;
        try {
            parametersPtr = MarshalUtility.ConvertDictionaryToPtr(parameters);
            NimbleBridge_Tracking_logEvent(type, parametersPtr);
        }
        finally {
            MarshalUtility.DisposeMapPtr(parametersPtr);
        }
    }

    public void SetEnabled(bool enabled) {
        NimbleBridge_Tracking_setEnabled(enabled);
    }

    public void AddCustomSessionValue(string key, string value) {
        NimbleBridge_Tracking_addCustomSessionValue(key, value);
    }
}
