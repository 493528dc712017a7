using System;
using System.Runtime.InteropServices;

/// <summary>
/// The SDK's log: lines at or above the threshold are written by the native side.
/// </summary>
public class NimbleBridge_Log
{
    /// <summary>
    /// The values are the native level integers, lowest first.
    /// </summary>
    public enum NimbleBridge_Log_Level {
        LEVEL_VERBOSE = 100,
        LEVEL_DEBUG = 200,
        LEVEL_INFO = 300,
        LEVEL_WARN = 400,
        LEVEL_ERROR = 500
    };

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Log_writeLog(int level, string message);

    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_Log_getThreshold();

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Log_setThreshold(int level);

    private NimbleBridge_Log() {}

    public static NimbleBridge_Log GetComponent() {
        return new NimbleBridge_Log();
    }

    public static void LOG(NimbleBridge_Log_Level level, string message) {
        NimbleBridge_Log_writeLog((int)level, message);
    }

    public int GetThreshold() {
        return NimbleBridge_Log_getThreshold();
    }

    public void SetThreshold(int level) {
        NimbleBridge_Log_setThreshold(level);
    }
}
