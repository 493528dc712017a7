// Stand-in for the HockeyApp crash-report plugin's components (HockeyAppAndroid, HockeyAppIOS), which sit on scene
// objects and are compiled with the app (they take the app's IHockeyAppBehavior). Headless, a crash report is an
// exception logged by the engine: it is written, with the custom header lines the app's aggregator gives, to
// "<persistentDataPath>/HockeyApp/<time>.log" (the real plugin keeps its reports there until it can upload them).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public abstract class HockeyAppCrashReporter : MonoBehaviour, IHockeyAppBehavior
{
    private ICustomErrorLogDataAggregator Aggregator;

    public void SetCustomErrorLogDataAggregator(ICustomErrorLogDataAggregator aggregator)
    {
        Aggregator = aggregator;
    }

    protected virtual void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    protected virtual void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    private void HandleLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Exception)
        {
            return;
        }

        List<string> lines = new List<string>();
        if (Aggregator != null)
        {
            new HockeyAppHeaderCustomErrorLogDataWriter(lines).WriteCustomErrorLogData(Aggregator);
        }
        lines.Add(string.Empty);
        lines.Add(condition);
        lines.Add(stackTrace);

        string folder = Path.Combine(Application.persistentDataPath, "HockeyApp");
        Directory.CreateDirectory(folder);
        File.WriteAllLines(Path.Combine(folder, DateTime.UtcNow.ToString("yyyyMMdd-HHmmss-fff") + ".log"), lines);
    }
}
