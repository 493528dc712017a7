/*
 * Forwards every Unity console message into a named log while this component is enabled in a debug
 * build. Each message is mapped to a verbosity first. The log is attached in Start and detached on
 * destroy. Enabling subscribes to the console callback and disabling removes the handler.
 */
using UnityEngine;

namespace Carrot 
{
    [AddComponentMenu("Carrot/Cheats/Carrot Debug Log")]
    public class CarrotDebugLog : MonoBehaviour {
        public  CarrotLog log = new CarrotLog();

        public void Start() {
            log.Name = "Debug Log";
            log.Attach();
        }

        void OnDestroy() {
            log.Detach();
        }

        /// <summary>
        /// The isDebugBuild check guards both subscribe and unsubscribe, so the two stay paired.
        /// </summary>
        void OnEnable() {
            if (Debug.isDebugBuild) {
                Application.logMessageReceived += HandleLog;
            }
        }

        void OnDisable() {
            if (Debug.isDebugBuild) {
                Application.logMessageReceived -= HandleLog;
            }
        }

        /// <summary>
        /// The stack trace is discarded; only the message text and its mapped level are kept.
        /// </summary>
        void HandleLog(string message, string stackTrace, LogType type) {
            log.Add(message, ConvertLogTypeToVerbosity(type));
        }

        /// <summary>
        /// For example, Assert and Exception both become Error, and a plain Log falls to Info.
        /// </summary>
        CarrotLogVerbosity ConvertLogTypeToVerbosity(LogType type) {
            switch (type) {
            case LogType.Warning:
                return CarrotLogVerbosity.Warn;
            case LogType.Error:
            case LogType.Assert:
            case LogType.Exception:
                return CarrotLogVerbosity.Error;
            default:
                return CarrotLogVerbosity.Info;
            }
        }
    }
}
