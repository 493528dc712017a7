/*
 * Sends tracking events to the Nimble bridge. NimbleTelemetryConstants holds string keys and
 * key-type values for event parameters. NimbleTelemetryWrapper forwards calls to the tracking
 * component it fetches in its constructor. The injected DateTimeFactory and ChannelLogger are used
 * only by the logging methods, so injection must have finished before those are called.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Utilities;

namespace BravoNor.Application
{
    public class NimbleTelemetryConstants
    {
        public const string ENUMERATION_KEY_TYPE = "15";
        public const string DURATION_KEY_TYPE = "7";

        /// <summary>
        /// Key names come in type/value pairs numbered 01 to 06.
        /// </summary>
        public const string KEY_TYPE_01 = "keyType01";
        public const string KEY_VALUE_01 = "keyValue01";
        public const string KEY_TYPE_02 = "keyType02";
        public const string KEY_VALUE_02 = "keyValue02";
        public const string KEY_TYPE_03 = "keyType03";
        public const string KEY_VALUE_03 = "keyValue03";
        public const string KEY_TYPE_04 = "keyType04";
        public const string KEY_VALUE_04 = "keyValue04";
        public const string KEY_TYPE_05 = "keyType05";
        public const string KEY_VALUE_05 = "keyValue05";
        public const string KEY_TYPE_06 = "keyType06";
        public const string KEY_VALUE_06 = "keyValue06";
    }

    public class NimbleTelemetryWrapper : NimbleTelemetry
    {
        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        private readonly NimbleBridge_Tracking NimbleBridgeTracking;

        public NimbleTelemetryWrapper()
        {
            // Fetched once at construction, before property injection, and reused for every call.
            NimbleBridgeTracking = NimbleBridge_Tracking.GetComponent();
        }

        public void SetEnabled(bool enabled)
        {
            NimbleBridgeTracking.SetEnabled(enabled);
        }

        private string GetTimestamp()
        {
            // UTC time as a sortable string: four-digit year, month, day, an underscore, then
            // 24-hour hours, minutes and seconds.
            return DateTimeFactory.UtcNow().ToString("yyyyMMdd_HHmmss");
        }

        public void LogEvent(string type, Dictionary<string, string> parameters)
        {
            // The message is built inside a lambda, so the dictionary is formatted only if the
            // logger invokes it.
            ChannelLogger.LogDebug("NIM_EVT",
                () => string.Format("NimbleTelemetry.LogEvent eventType: {0}, parameters: {1}",
                    type, DictionaryUtilities.ToDebugString(parameters)));
            NimbleBridgeTracking.LogEvent(type, parameters);
        }

        public void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters)
        {
            // Writes into the caller's dictionary, overwriting any existing eventType, eventName
            // or timestamp keys. Every custom event is then sent under one fixed event name, with
            // its real type carried as a parameter.
            parameters["eventType"] = type;
            parameters["eventName"] = eventName;
            parameters["timestamp"] = GetTimestamp();

            ChannelLogger.LogDebug("NIM_EVT",
                () => string.Format("NimbleTelemetry.LogCustomEvent type: {0}, eventName: {1}, parameters: {2}",
                    type, eventName, DictionaryUtilities.ToDebugString(parameters)));
            NimbleBridgeTracking.LogEvent("SYNERGYTRACKING::CUSTOM", parameters);
        }

        public void AddCustomSessionValue(string key, string value)
        {
            NimbleBridgeTracking.AddCustomSessionValue(key, value);
        }
    }
}
