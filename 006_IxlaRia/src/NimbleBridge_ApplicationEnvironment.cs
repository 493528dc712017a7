using System;
using System.Runtime.InteropServices;

/// <summary>
/// The app's environment as the SDK's servers set it: the age from which a player may use the
/// online features. A refresh ends with "nimble.notification.age_compliance_refreshed".
/// </summary>
public class NimbleBridge_ApplicationEnvironment
{
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_ApplicationEnvironment_getAgeCompliance();

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_ApplicationEnvironment_refreshAgeCompliance();

    private NimbleBridge_ApplicationEnvironment() {}

    public static NimbleBridge_ApplicationEnvironment GetComponent() {
        return new NimbleBridge_ApplicationEnvironment();
    }

    public int GetAgeCompliance() {
        return NimbleBridge_ApplicationEnvironment_getAgeCompliance();
    }

    public void RefreshAgeCompliance() {
        NimbleBridge_ApplicationEnvironment_refreshAgeCompliance();
    }
}
