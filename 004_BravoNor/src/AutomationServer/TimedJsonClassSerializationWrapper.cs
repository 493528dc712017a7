/*
 * Times JSON serialization and deserialization by surrounding each base call with the recorder.
 * Each entry is named by the operation and the full type name. The base class does the actual
 * work, and the result is returned unchanged.
 */
using System;
using BravoNor.Engine.Data;

namespace BravoNor.AutomationServer
{
    public class TimedJsonClassSerializationWrapper : JsonClassDeserializationWrapper
    {
        [Inject]
        public AutomationTimeRecorder TimeRecorder { private get; set; }

        /// <summary>
        /// The time is recorded only after the base call returns, so a call that throws leaves no
        /// entry.
        /// </summary>
        public override object Deserialize(Type type, string serializedState)
        {
            var name = $"FullSerializerJson.Deserialize:{type.FullName}";
            var startTime = TimeRecorder.GetCurrentTime();

            var retVal = base.Deserialize(type, serializedState);

            TimeRecorder.RecordTime(name, startTime);

            return retVal;
        }

        public override void DeserializeInto<T>(string serializedState, ref T deserializeTarget)
        {
            // The name comes from the target's runtime type rather than from T. The target must
            // already be non-null, because GetType is called on it before deserializing.
            var type = deserializeTarget.GetType();
            var name = $"FullSerializerJson.DeserializeInto:{type.FullName}";
            var startTime = TimeRecorder.GetCurrentTime();

            base.DeserializeInto(serializedState, ref deserializeTarget);

            TimeRecorder.RecordTime(name, startTime);
        }

        public override string Serialize(Type type, object value)
        {
            var name = $"FullSerializerJson.Serialize:{type.FullName}";
            var startTime = TimeRecorder.GetCurrentTime();

            var retVal = base.Serialize(type, value);

            TimeRecorder.RecordTime(name, startTime);

            return retVal;
        }
    }
}
