using System;
using System.Collections;
using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// Reports the first unhandled exception (or exception/assert log) of a session to Copernicus as
    /// a crash record, and saves the telemetry queue so the record survives the app going down.
    /// </summary>
    public class CopernicusCrashPoster
    {
        public const string CRASH_TABLE_NAME = "Crash";
        public const string MESSAGE_COLUMN_NAME = "Message";
        public const string STACK_TRACE_COLUMN_NAME = "StackTrace";

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public void StartListening()
        {
            AppDomain.CurrentDomain.UnhandledException += OnHandleUnresolvedException;
            UnityEngine.Application.logMessageReceived += OnHandleLogCallback;
        }

        private void StopListening()
        {
            AppDomain.CurrentDomain.UnhandledException -= OnHandleUnresolvedException;
            UnityEngine.Application.logMessageReceived -= OnHandleLogCallback;
        }

        private void OnHandleUnresolvedException(object sender, UnhandledExceptionEventArgs args)
        {
            if (args != null && args.ExceptionObject is Exception)
            {
                Exception e = (Exception)args.ExceptionObject;
                HandleException(e.Source + "\n" + e.Message, e.StackTrace);
            }
        }

        private void OnHandleLogCallback(string logString, string stackTrace, LogType type)
        {
            if (type == LogType.Exception || type == LogType.Assert)
            {
                HandleException(logString, stackTrace);
            }
        }

        private void HandleException(string logString, string stackTrace)
        {
            // Unsubscribed first, so an exception raised while reporting is not reported again.
            StopListening();
            Hashtable payload = CopernicusClient.GetMinimalBasePayLoad();
            payload[MESSAGE_COLUMN_NAME] = logString;
            payload[STACK_TRACE_COLUMN_NAME] = stackTrace;
            CopernicusClient.SendMetric(CRASH_TABLE_NAME, payload);
            CopernicusClient.SaveQueue();
        }
    }
}
