/*
 * Times each JSON Serialize and Deserialize call through the injected AutomationTimeRecorder: it
 * reads the current time, delegates to the base class, then passes that start time to RecordTime
 * under a label.
 */
using BravoNor.Core.Serialization;
using UnityEngine;

namespace BravoNor.AutomationServer
{
    public class TimedJsonWrapper : JsonWrapper
    {
        public TimedJsonWrapper()
        {
        }

        [Inject]
        public AutomationTimeRecorder TimeRecorder { private get; set; }

        public override object Deserialize(string json)
        {
            float preride = TimeRecorder.GetCurrentTime();
            object result = base.Deserialize(json);
            TimeRecorder.RecordTime("MiniJson.Deserialize", preride);

            return result;
        }

        public override string Serialize(object obj)
        {
            // Deserialize uses one fixed label, but Serialize adds the runtime type's full name so
            // timings split per type; a null obj throws here before any timing starts.
            System.Type type = obj.GetType();
            // Format as "MiniJson.Serialize:<fullname of type>"
            string identifier = string.Format("MiniJson.Serialize:{0}", type.FullName);

            float preride = TimeRecorder.GetCurrentTime();
            string result = base.Serialize(obj);
            TimeRecorder.RecordTime(identifier, preride);

            return result;
        }
    }
}
