/*
 * Reads and writes a binary format in which every nullable value is preceded by a one-byte null
 * marker. Objects that implement IBinarySerializable are written as marker, their TypeCode number
 * and their own fields. They are rebuilt by looking that number up in BinarySerializationFactory.
 * Primitives and strings passed as object carry a System.TypeCode number instead. Lists and
 * dictionaries write a marker and an Int32 count, then each element through a writer or reader
 * delegate. Each Write method has a Read counterpart that must consume bytes in the same order.
 */
using BravoNor.Common;
using BravoNor.Social;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FastJsonSerializer
{
    public static class BinarySerializationUtil
    {
        public static class BinarySerializationFactory
        {
            /// <summary>
            /// Mirrors the TypeCode property of each serializable class; CreateInstance switches on
            /// the same numbers as literals, so the two must be kept equal.
            /// </summary>
            public enum TypeCode
            {
                BravoNor_Common_BundleInfo = 1000,
                BravoNor_Common_AssetPathsManifest = 1001,
                BravoNor_Social_FriendRankData = 1002,
                BravoNor_Social_FriendRankDataMap = 1003,
            }

            /// <summary>
            /// Returns a fresh empty instance for Read to fill; an unknown number throws
            /// BinarySerializationException.
            /// </summary>
            public static IBinarySerializable CreateInstance(int typeCode)
            {
                switch (typeCode)
                {
                    case 1000: return new BundleInfo();
                    case 1001: return new AssetPathsManifest();
                    case 1002: return new FriendRankData();
                    case 1003: return new FriendRankDataMap();
                    default: throw new BinarySerializationException(String.Format("BinarySerializationFactory.CreateInstance: unsupported type code {0}", typeCode));
                }
            }
        }

        public class SerializeationToken
        {
            /// <summary>
            /// The four values are distinct single bits.
            /// </summary>
            public const int BEGIN_OBJECT = 2;
            public const int END_OBJECT = 4;
            public const int BEGIN_PROPERTY = 8;
            public const int END_PROPERTY = 16;
        }

        /// <summary>
        /// BinaryWriter stores each bool as one byte, so every nullable value costs one extra byte,
        /// and a true byte means null.
        /// </summary>
        private const bool NOT_NULL_MARKER = false;
        private const bool NULL_MARKER = true;

        /// <summary>
        /// Unboxing a boxed int to T works only when T is int or an enum whose underlying type is
        /// int; other enums throw InvalidCastException.
        /// </summary>
        public static T ReadEnum<T>(BinaryReader reader) where T : struct, IConvertible
        {
            int raw = reader.ReadInt32();
            return (T)(object)raw;
        }

        public static short ReadInt16(BinaryReader reader)
        {
            return reader.ReadInt16();
        }

        public static int ReadInt32(BinaryReader reader)
        {
            return reader.ReadInt32();
        }

        public static long ReadInt64(BinaryReader reader)
        {
            return reader.ReadInt64();
        }

        public static bool ReadBoolean(BinaryReader reader)
        {
            return reader.ReadBoolean();
        }

        public static T ReadObject<T>(BinaryReader reader) where T : class, IBinarySerializable
        {
            return ReadObject<T>(reader, null);
        }

        /// <summary>
        /// The type code is always consumed, but with an existing instance it is ignored and that
        /// instance is filled instead. Otherwise the factory object is cast to T, and a code for
        /// another class, e.g. 1002 read as BundleInfo, throws InvalidCastException.
        /// </summary>
        public static T ReadObject<T>(BinaryReader reader, T existingInstance) where T : class, IBinarySerializable
        {
            if (ReadNullMarker(reader)) return null;

            int typeCode = reader.ReadInt32();

            T instance = existingInstance;
            if (existingInstance == null)
            {
                instance = (T)BinarySerializationFactory.CreateInstance(typeCode);
            }

            instance.Read(reader);
            return instance;
        }

        /// <summary>
        /// Here TypeCode is System.TypeCode, the counterpart of the object WriteObject overload.
        /// For example, an Int32 is stored as a false marker, the number 9 and four bytes.
        /// </summary>
        public static object ReadObject(BinaryReader reader)
        {
            if (ReadNullMarker(reader)) return null;

            int typeCode = reader.ReadInt32();
            switch (typeCode)
            {
                case (int)TypeCode.Boolean: return reader.ReadBoolean();
                case (int)TypeCode.Int16: return reader.ReadInt16();
                case (int)TypeCode.Int32: return reader.ReadInt32();
                case (int)TypeCode.Int64: return reader.ReadInt64();
                case (int)TypeCode.UInt16: return reader.ReadUInt16();
                case (int)TypeCode.UInt32: return reader.ReadUInt32();
                case (int)TypeCode.UInt64: return reader.ReadUInt64();
                case (int)TypeCode.SByte: return reader.ReadSByte();
                case (int)TypeCode.Byte: return reader.ReadByte();
                case (int)TypeCode.Char: return reader.ReadChar();
                case (int)TypeCode.Single: return reader.ReadSingle();
                case (int)TypeCode.Double: return reader.ReadDouble();
                case (int)TypeCode.Decimal: return reader.ReadDecimal();
                case (int)TypeCode.String: return reader.ReadString();
                default: throw new ArgumentException(String.Format("ReadObject: type code {0} is not supported", typeCode));
            }
        }

        /// <summary>
        /// No type code is read here; readFactory supplies the instance and may consume bytes. It
        /// is still called when existingInstance is given, and that instance then replaces its
        /// result.
        /// </summary>
        public static T ReadObjectFactory<T>(BinaryReader reader, Func<BinaryReader, T> readFactory, T existingInstance = null) where T : class, IBinarySerializable
        {
            if (ReadNullMarker(reader)) return null;

            T instance = readFactory(reader);
            if (existingInstance != null)
            {
                instance = existingInstance;
            }

            instance.Read(reader);
            return instance;
        }

        public static float ReadSingle(BinaryReader reader)
        {
            return reader.ReadSingle();
        }

        public static string ReadString(BinaryReader reader)
        {
            // BinaryReader.ReadString expects the length-prefixed form that
            // BinaryWriter.Write(string) produces after the marker.
            return ReadNullMarker(reader) ? null : reader.ReadString();
        }

        /// <summary>
        /// Both key and value go through the IBinarySerializable WriteObject overload, so each has
        /// its own marker and type code.
        /// </summary>
        public static void WriteDictionary<K, V>(BinaryWriter writer, Dictionary<K, V> dictionary) where K : IBinarySerializable where V : IBinarySerializable
        {
            if (WriteNullMarker(writer, dictionary)) return;

            int count = dictionary.Count;
            writer.Write(count);

            foreach (KeyValuePair<K, V> item in dictionary)
            {
                WriteObject(writer, item.Key);
                WriteObject(writer, item.Value);
            }
        }

        public static void WriteDictionary<K, V>(BinaryWriter writer, Action<BinaryWriter, K> keyWriter, Action<BinaryWriter, V> valueWriter, Dictionary<K, V> dictionary)
        {
            // A null dictionary is written as the marker alone, with no count.
            if (WriteNullMarker(writer, dictionary)) return;

            int count = dictionary.Count;
            writer.Write(count);

            foreach (KeyValuePair<K, V> item in dictionary)
            {
                keyWriter(writer, item.Key);
                valueWriter(writer, item.Value);
            }
        }

        public static void WriteDictionary(BinaryWriter writer, Dictionary<string, object> dictionary)
        {
            // Values take the object WriteObject overload, so only primitives and strings are
            // accepted; other types throw ArgumentException. Pairs with the one-argument
            // ReadDictionary.
            WriteDictionary(writer, WriteString, WriteObject, dictionary);
        }

        public static void WriteEnum<T>(BinaryWriter writer, T value) where T : struct, IConvertible
        {
            // Stores the enum as its Int32 value, which ReadEnum unboxes back.
            int raw = value.ToInt32(CultureInfo.InvariantCulture.NumberFormat);
            writer.Write(raw);
        }

        public static void WriteList<T>(BinaryWriter writer, Action<BinaryWriter, T> elementWriter, IList<T> list)
        {
            if (WriteNullMarker(writer, list)) return;

            int count = list.Count;
            writer.Write(count);

            for (int i = 0; i < list.Count; i++)
            {
                T item = list[i];
                elementWriter(writer, item);
            }
        }

        public static void WriteList<T>(BinaryWriter writer, IList<T> list) where T : class, IBinarySerializable
        {
            if (WriteNullMarker(writer, list)) return;

            int count = list.Count;
            writer.Write(count);

            for (int i = 0; i < list.Count; i++)
            {
                T item = list[i];
                WriteObject(writer, item);
            }
        }

        /// <summary>
        /// Elements are raw four-byte ints with no per-element marker, because ints cannot be null.
        /// </summary>
        public static void WriteListInt32(BinaryWriter writer, IList<int> list)
        {
            if (WriteNullMarker(writer, list)) return;

            int count = list.Count;
            writer.Write(count);

            for (int i = 0; i < list.Count; i++)
            {
                int item = list[i];
                writer.Write(item);
            }
        }

        /// <summary>
        /// Each float is four raw bytes with no marker, matching ReadListSingle.
        /// </summary>
        public static void WriteListSingle(BinaryWriter writer, IList<float> list)
        {
            if (WriteNullMarker(writer, list)) return;

            int count = list.Count;
            writer.Write(count);

            for (int i = 0; i < list.Count; i++)
            {
                float item = list[i];
                writer.Write(item);
            }
        }

        /// <summary>
        /// Each string has its own marker, so null elements round-trip.
        /// </summary>
        public static void WriteListString(BinaryWriter writer, IList<string> list)
        {
            WriteList(writer, WriteString, list);
        }

        public static void WriteObject(BinaryWriter writer, IBinarySerializable instance)
        {
            if (WriteNullMarker(writer, instance)) return;

            writer.Write(instance.TypeCode);
            instance.Write(writer);
        }

        public static void WriteObject(BinaryWriter writer, object instance)
        {
            if (WriteNullMarker(writer, instance)) return;

            // The runtime type decides the code, so a boxed enum reports its underlying integer
            // code and is read back as that integer, not as the enum.
            TypeCode typeCode = Type.GetTypeCode(instance.GetType());
            writer.Write((int)typeCode);

            switch (typeCode)
            {
                case TypeCode.Boolean: writer.Write((Boolean)instance); break;
                case TypeCode.Int16: writer.Write((Int16)instance); break;
                case TypeCode.Int32: writer.Write((Int32)instance); break;
                case TypeCode.Int64: writer.Write((Int64)instance); break;
                case TypeCode.UInt16: writer.Write((UInt16)instance); break;
                case TypeCode.UInt32: writer.Write((UInt32)instance); break;
                case TypeCode.UInt64: writer.Write((UInt64)instance); break;
                case TypeCode.SByte: writer.Write((SByte)instance); break;
                case TypeCode.Byte: writer.Write((Byte)instance); break;
                case TypeCode.Char: writer.Write((Char)instance); break;
                case TypeCode.Single: writer.Write((Single)instance); break;
                case TypeCode.Decimal: writer.Write((Decimal)instance); break;
                case TypeCode.Double: writer.Write((Double)instance); break;
                case TypeCode.String: writer.Write((String)instance); break;
                // DateTime, DBNull and objects that do not map to a System.TypeCode handled here
                // are rejected.
                default: throw new ArgumentException(String.Format("WriteObject: type {0} is not supported, instance {1}", instance.GetType(), instance));
            }
        }

        public static void WriteString(BinaryWriter writer, string instance)
        {
            if (WriteNullMarker(writer, instance)) return;
            writer.Write(instance);
        }

        private static bool ReadNullMarker(BinaryReader reader)
        {
            bool isNull = reader.ReadBoolean();
            // BinaryReader treats any nonzero byte as true, so any nonzero marker means null.
            return NULL_MARKER == isNull;
        }

        private static bool WriteNullMarker(BinaryWriter writer, object instance)
        {
            if (instance == null)
            {
                writer.Write(NULL_MARKER);
                return true;
            }
            else
            {
                writer.Write(NOT_NULL_MARKER);
                return false;
            }
        }

        public static Dictionary<string, object> ReadDictionary(BinaryReader reader)
        {
            return ReadDictionary(reader, ReadString, ReadObject, null);
        }

        public static Dictionary<K, V> ReadDictionary<K, V>(BinaryReader reader, IDictionary<K, V> existingValue = null) where K : class, IBinarySerializable where V : class, IBinarySerializable
        {
            return ReadDictionary(reader, ReadObject<K>, ReadObject<V>, existingValue);
        }

        public static Dictionary<K, V> ReadDictionary<K, V>(BinaryReader reader, Func<BinaryReader, K> keyReader, Func<BinaryReader, V> valueReader, IDictionary<K, V> existingValue = null)
        {
            // A null marker returns null even when existingValue is supplied, so callers that
            // assign the result get null rather than their old collection.
            if (ReadNullMarker(reader)) return null;

            int count = reader.ReadInt32();

            Dictionary<K, V> dictionary;
            // The result is always a new dictionary. Existing entries are copied first and stream
            // entries override them: existing {a:1, b:2} plus stream {b:5, c:6} gives {a:1, b:5,
            // c:6}.
            if (existingValue != null && existingValue.Count > 0)
            {
                // The capacity is only the stream count, so the dictionary grows when existing
                // entries are copied in; a negative count throws from the constructor.
                dictionary = new Dictionary<K, V>(count);
                foreach (var item in existingValue)
                {
                    dictionary.Add(item.Key, item.Value);
                }
            }
            else
            {
                dictionary = new Dictionary<K, V>(count);
            }

            for (int i = 0; i < count; i++)
            {
                K key = keyReader(reader);
                V value = valueReader(reader);
                // A key repeated in the stream keeps its last value instead of throwing, as Add
                // would.
                if (dictionary.ContainsKey(key))
                {
                    dictionary[key] = value;
                }
                else
                {
                    dictionary.Add(key, value);
                }
            }

            return dictionary;
        }

        public static Dictionary<string, V> ReadDictionaryString<K, V>(BinaryReader reader, Func<BinaryReader, V> valueReader) where V : class, IBinarySerializable
        {
            return ReadDictionary(reader, ReadString, valueReader, null);
        }

        public static List<T> ReadList<T>(BinaryReader reader, Func<BinaryReader, T> elementReader, IEnumerable<T> existingValue = null)
        {
            if (ReadNullMarker(reader)) return null;

            int count = reader.ReadInt32();
            // Existing elements are kept, and stream elements are appended rather than merged:
            // existing [1, 2] plus stream [3] gives [1, 2, 3].
            List<T> list = existingValue != null ? new List<T>(existingValue) : new List<T>(count);

            for (int i = 0; i < count; i++)
            {
                T item = elementReader(reader);
                list.Add(item);
            }

            return list;
        }

        public static List<T> ReadList<T>(BinaryReader reader, IEnumerable<T> existingValue = null) where T : class, IBinarySerializable
        {
            return ReadList(reader, ReadObject<T>, existingValue);
        }

        public static List<int> ReadListInt32(BinaryReader reader, IEnumerable<int> existingValue = null)
        {
            return ReadList(reader, ReadInt32, existingValue);
        }

        public static List<Single> ReadListSingle(BinaryReader reader, IEnumerable<Single> existingValue = null)
        {
            return ReadList(reader, ReadSingle, existingValue);
        }

        public static List<string> ReadListString(BinaryReader reader, IList<string> existingValue)
        {
            return ReadList(reader, ReadString, existingValue);
        }
    }
}
