/*
 * Wraps a FullSerializer serializer that turns objects into JSON text and back. The constructor
 * registers EnumAsIntSerializer, so enums are written as integers and read from either integers or
 * comma-separated member names. Serialize and SerializePretty differ only in output layout. Both
 * deserialize methods parse the text and fill either a new object or an existing one; on an
 * exception they log an error to the injected ChannelLogger under the PERSISTENCE channel and then
 * rethrow it.
 */
using System;
using System.Collections.Generic;

using FullSerializer;
using FullSerializer.Internal;

namespace BravoNor.Engine.Data
{
    public class JsonClassDeserializationWrapper
    {
        /// <summary>
        /// Set by injection; it must be present before any deserialize call fails, because both
        /// catch blocks call it.
        /// </summary>
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        readonly fsSerializer Serializer = null;

        public class EnumAsIntSerializer : fsConverter
        {
            public override bool CanProcess(Type type)
            {
                return fsPortableReflection.Resolve(type).IsEnum;
            }

            public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
            {
                // Writes the enum's numeric value as a JSON integer, widened from 32 to 64 bits.
                serialized = new fsData((Int64)(Int32)instance);
                return fsResult.Success;
            }

            public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
            {
                if (data.IsString)
                {
                    // Splits on commas and drops empty pieces without trimming spaces, so "A,B"
                    // works but "A, B" fails on " B".
                    string[] arrValue = data.AsString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    long final = 0;
                    // Each name's value is ORed into the result: for a flags enum with A = 1 and B
                    // = 4, "A,B" gives 5, and an empty string gives 0.
                    foreach (string loop in arrValue)
                    {
                        // Names must match exactly, case included, before Enum.Parse is reached.
                        if (!ArrayContains<string>(
                            System.Enum.GetNames(storageType), loop))
                        {
                            return fsResult.Fail("Cannot find enum name " + loop + " on type " + storageType);
                        }
                        object changed = Convert.ChangeType(System.Enum.Parse(storageType, loop), typeof(long));
                        if (changed == null)
                        {
                            return fsResult.Fail("Null after change type.");
                        }
                        long maskResult = (long)changed;
                        final |= maskResult;
                    }

                    instance = System.Enum.ToObject(storageType, final);
                    return fsResult.Success;
                }
                else if (data.IsInt64)
                {
                    Int32 value;
                    // The 64-bit JSON number is cut to 32 bits before it becomes the enum value.
                    value = (Int32)data.AsInt64;
                    instance = System.Enum.ToObject(storageType, value);
                    return fsResult.Success;
                }
                else
                {
                    return fsResult.Fail("EnumConverter encountered an unknown JSON data type");
                }
            }

            /// <summary>
            /// Linear search using the type's default equality, which for strings is ordinal.
            /// </summary>
            private static bool ArrayContains<T>(IEnumerable<T> values, T value)
            {
                foreach (T t in values)
                {
                    if (EqualityComparer<T>.Default.Equals(t, value))
                        return true;
                }
                return false;
            }
        }


        public JsonClassDeserializationWrapper()
        {
            Serializer = new fsSerializer();
            var enumAsIntSerializer = new EnumAsIntSerializer();
            Serializer.AddConverter(enumAsIntSerializer);
        }

        public virtual string Serialize(Type type, object value)
        {
            fsData data;
            Serializer.TrySerialize(type, value, out data);
            return fsJsonPrinter.CompressedJson(data);
        }

        public virtual string SerializePretty(Type type, object value)
        {
            fsData data;
            Serializer.TrySerialize(type, value, out data);
            return fsJsonPrinter.PrettyJson(data);
        }

        public virtual object Deserialize(Type type, string serializedState)
        {
            try
            {
                // Parse errors throw here; they are logged with the type and the full input, then
                // rethrown with the original stack by the bare throw.
                fsData data = fsJsonParser.Parse(serializedState);
                object deserialized = null;
                // Starts from a null instance, so the serializer creates a new object of the given
                // type.
                Serializer.TryDeserialize(data, type, ref deserialized);
                return deserialized;
            }
            catch (Exception e)
            {
                ChannelLogger.LogError("PERSISTENCE", $"Unabled to Deserialized. Type:{type}, serializedState:{serializedState}, Exception:{e}");
                throw;
            }
        }

        public virtual void DeserializeInto<T>(string serializedState, ref T deserializeTarget)
        {
            try
            {
                fsData data = fsJsonParser.Parse(serializedState);
                // Fills the caller's existing object, passed by reference so the serializer can
                // also replace it.
                Serializer.TryDeserialize(data, ref deserializeTarget);
            }
            catch (Exception e)
            {
                ChannelLogger.LogError("PERSISTENCE", $"Unabled to Deserialized. Target:{deserializeTarget}, serializedState:{serializedState}, Exception:{e}");
                throw;
            }
        }
    }
}
