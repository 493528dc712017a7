// Stand-in for UnityEngine.Debug: log lines go to the console and to Application.logMessageReceived.
using System;
using System.Diagnostics;
using System.Globalization;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        private static readonly object consoleLock = new object();

        public static bool isDebugBuild
        {
            // Taken from an environment variable here; Unity reports whether the player is a
            // development build.
            get { return Environment.GetEnvironmentVariable("BRAVONOR_RELEASE_BUILD") != "1"; }
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context is ignored here; Unity links the entry to that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write(LogType.Warning, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception, exception == null ? string.Empty : exception.StackTrace ?? string.Empty);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        // Lines are drawn only in the editor's scene view: nothing to draw headless.
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        private static void Write(LogType type, object message)
        {
            Write(type, message, type == LogType.Log ? string.Empty : new StackTrace(2, false).ToString());
        }

        private static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (consoleLock)
            {
                Console.Out.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
                Console.Out.Flush();
            }
            Application.RaiseLogMessage(text, stackTrace, type);
        }
    }
}
