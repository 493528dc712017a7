/*
 * Keeps FriendRankData entries in a dictionary keyed by persona id, with upsert, lookup, removal
 * and count helpers. It reads and writes the whole map as a binary stream or JSON. The binary path
 * goes through BinarySerializationUtil, and each value carries its own FriendRankData type code.
 * The JSON path writes keys as property names and hands each value to FriendRankData.
 */
using FastJsonSerializer;
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace BravoNor.Social
{
    public class FriendRankDataMap : IBinarySerializable, IFastJsonDeserializable, IFastJsonSerializable
    {
        public Dictionary<string, FriendRankData> DataMap = new Dictionary<string, FriendRankData>();

        public virtual void Write(BinaryWriter writer)
        {
            BinarySerializationUtil.WriteDictionary<string, FriendRankData>(writer, BinarySerializationUtil.WriteString, BinarySerializationUtil.WriteObject, this.DataMap);
        }

        public virtual void Read(BinaryReader reader)
        {
            // Because the current map is passed as the existing value, an entry not in the stream
            // is kept. Map {x, y} read against stream {y, z} gives {x, y, z}, with y taken from
            // the stream.
            this.DataMap = BinarySerializationUtil.ReadDictionary<string, FriendRankData>(reader, BinarySerializationUtil.ReadString, BinarySerializationUtil.ReadObject<FriendRankData>, this.DataMap);
        }

        public virtual int TypeCode {get{return 1003;}}

        public virtual object Deserialize(JsonReader reader, JsonConverters converters = null)
        {
            if (reader.TokenType == JsonToken.None)
            {
                reader.Read();
            }

            ReaderUtil.EnsureToken(JsonToken.StartObject, reader);
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.PropertyName:
                        // Upper-cased so that "dataMap" and "DataMap" both match the DATAMAP case.
                        string propertyName = ((string)reader.Value).ToUpper();
                        if (!DeserializeProperty(propertyName, reader, converters))
                        {
                            reader.Skip();
                        }
                        break;
                    case JsonToken.EndObject:
                        return this;
                    case JsonToken.Comment:
                        break;
                    default: throw new JsonSerializationException(
                        string.Format("Unexpected token when deserializing object: {0}. {1}", reader.TokenType, ReaderUtil.GetPositionInSource(reader)));
                }
            }

            throw new JsonSerializationException("Unexpected end when deserializing object.");
        }

        protected virtual bool DeserializeProperty(string propertyName, JsonReader reader, JsonConverters converters)
        {
            switch (propertyName)
            {
                case "DATAMAP":
                    reader.Read();
                    // Replaces the map outright, unlike the binary Read, which merges with the
                    // current entries.
                    this.DataMap = ReaderUtil.ReadDictionary<FriendRankData>(reader, converters);
                    break;
                default: return false;
            }
            return true;
        }

        public virtual void Serialize(JsonWriter writer)
        {
            writer.WriteStartObject();
            SerializeProperties(writer);
            writer.WriteEndObject();
        }

        protected virtual void SerializeProperties(JsonWriter writer)
        {
            if (this.DataMap != null)
            {
                writer.WritePropertyName("DataMap");
                writer.WriteStartObject();
                foreach (var dataMapItem in this.DataMap)
                {
                    // Each persona id becomes a property name whose value is the nested
                    // FriendRankData object.
                    writer.WritePropertyName(Convert.ToString(dataMapItem.Key));
                    dataMapItem.Value.Serialize(writer);
                }
                writer.WriteEndObject();
            }
        }

        public void Clear()
        {
            DataMap.Clear();
        }

        public FriendRankData this[string personaId]
        {
            get
            {
                // A missing persona id throws KeyNotFoundException; call ContainsKey first when
                // absence is possible.
                return DataMap[personaId];
            }
        }

        public void Add(string personaId, FriendRankData data)
        {
            // Upsert: an existing key has its value replaced instead of making Dictionary.Add
            // throw.
            if (DataMap.ContainsKey(personaId))
            {
                DataMap[personaId] = data;
                return;
            }

            DataMap.Add(personaId, data);
        }

        public void Add(FriendRankData data)
        {
            // Keys the entry by its own PersonaId. A null PersonaId makes the dictionary throw
            // ArgumentNullException.
            Add(data.PersonaId, data);
        }

        public bool ContainsKey(string personaId)
        {
            return DataMap.ContainsKey(personaId);
        }

        /// <summary>
        /// Returns false and changes nothing when the id is absent.
        /// </summary>
        public bool Delete(string personaId)
        {
            return DataMap.Remove(personaId);
        }


        public bool IsEmpty { get { return DataMap.Count == 0; } }

        public int Count { get { return DataMap.Count; } }

    }
}
