using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tracking
{
    /// <summary>
    /// A telemetry event: its name and its parameters as strings (JSON values and maps as JSON
    /// text). It is complete once every required parameter has a value.
    /// </summary>
    public class PinEvent
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly List<string> missingRequired = new List<string>();

        public string EventName { get; private set; }

        public PinEvent(string eventName)
        {
            EventName = eventName;
        }

        public Dictionary<string, string> Parameters
        {
            get { return parameters; }
        }

        public bool IsComplete
        {
            get { return missingRequired.Count == 0; }
        }

        protected void addParameterAsString(string key, string value)
        {
            if (value != null)
            {
                parameters[key] = value;
            }
        }

        protected void addRequiredParameterAsString(string key, string value)
        {
            AddRequired(key, string.IsNullOrEmpty(value) ? null : value);
        }

        protected void addParameterAsLong(string key, long value)
        {
            parameters[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        protected void addParameterAsJsonNode(string key, SimpleJSON.JSONNode value, bool required = false)
        {
            string text = value != null ? value.ToString() : null;
            if (required)
            {
                AddRequired(key, text);
            }
            else
            {
                addParameterAsString(key, text);
            }
        }

        protected void addParameterAsStringMap(string key, Dictionary<string, string> value, bool required = false)
        {
            string text = value != null && value.Count > 0 ? JsonConvert.SerializeObject(value) : null;
            if (required)
            {
                AddRequired(key, text);
            }
            else
            {
                addParameterAsString(key, text);
            }
        }

        private void AddRequired(string key, string value)
        {
            if (value == null)
            {
                missingRequired.Add(key);
            }
            else
            {
                parameters[key] = value;
            }
        }
    }
}
