/*
 * Sends log messages to the Unity console, each prefixed with a running counter, and tracks the
 * Nimble bridge log threshold. The constructor reads the bridge's threshold as both the configured
 * and the current level. SetNimbleLogLevel changes the configured level, while the private helpers
 * lower the threshold temporarily and then restore the configured value.
 */
using UnityEngine;

using NimbleBridge_Log_Level = NimbleBridge_Log.NimbleBridge_Log_Level;

namespace BravoNor.Application
{
    /// <summary>
    /// Logger which routes log statements into the Unity Editor
    /// </summary>
    public class UnityLogger : Logger, NimbleLogLevelChanger
    {
        /// <summary>
        /// Starts at zero and is incremented after every message of any severity, so the first
        /// message is prefixed "0: ".
        /// </summary>
        private int MessageId;
        private int ConfiguredNimbleLogLevel;
        private int CurrentNimbleLogLevel;

        public UnityLogger()
        {
            CurrentNimbleLogLevel = ConfiguredNimbleLogLevel = (int)GetCurrentNimbleLevel();
        }

        public static UnityLogger GetInstance()
        {
            return new UnityLogger();
        }

        public void Log(object message)
        {
            UnityEngine.Debug.Log(MessageId + ": " + message);
            MessageId++;
        }

        public void LogError(object message)
        {
            UnityEngine.Debug.LogError(MessageId + ": " + message);
            MessageId++;
        }

        public void LogWarning(object message)
        {
            UnityEngine.Debug.LogWarning(MessageId + ": " + message);
            MessageId++;
        }

        public NimbleBridge_Log_Level GetCurrentNimbleLevel()
        {
            return (NimbleBridge_Log_Level)NimbleBridge_Log.GetComponent().GetThreshold();
        }

        public void SetNimbleLogLevel(NimbleBridge_Log_Level level)
        {
            // CurrentNimbleLogLevel is left as it was, so a later reset compares it against this
            // new configured value.
            ConfiguredNimbleLogLevel = (int)level;
            NimbleBridge_Log.GetComponent().SetThreshold(ConfiguredNimbleLogLevel);
        }

        /// <summary>
        /// Adjust Nimble log level to ensure contentious messages are captured
        /// </summary>
        /// <param name="desiredLevel">Nimble log level to change to</param>
        private void AdjustNimbleLogLevel(NimbleBridge_Log_Level desiredLevel)
        {
            // Only ever lowers the threshold: with current 3 and desired 1 the threshold becomes
            // 1, while desired 4 leaves it at 3.
            if ((int)desiredLevel < CurrentNimbleLogLevel)
            {
                CurrentNimbleLogLevel = (int)desiredLevel;
                NimbleBridge_Log.GetComponent().SetThreshold((int)desiredLevel);
            }
        }

        private void ResetNimbleLogLevel()
        {
            // Skips the bridge call when no adjustment is outstanding.
            if (CurrentNimbleLogLevel != ConfiguredNimbleLogLevel)
            {
                CurrentNimbleLogLevel = ConfiguredNimbleLogLevel;
                NimbleBridge_Log.GetComponent().SetThreshold(ConfiguredNimbleLogLevel);
            }
        }
    }
}
