/*
 * Holds a rank number and a persona id string. It converts to and from a binary stream and JSON,
 * and orders instances by rank, then by id. FriendRankDataMap stores these keyed by persona id and
 * serializes each one through these methods.
 */
using FastJsonSerializer;
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace BravoNor.Social
{
    [Serializable]
    public class FriendRankData : IBinarySerializable, IFastJsonDeserializable, IFastJsonSerializable, IComparable<FriendRankData>
    {
        public Int32 Rank;
        public string PersonaId;

        /// <summary>
        /// Rank is written as four raw bytes with no null marker, and PersonaId as a marked string;
        /// Read consumes them in the same order.
        /// </summary>
        public virtual void Write(BinaryWriter writer)
        {
            writer.Write(this.Rank);
            BinarySerializationUtil.WriteString(writer, this.PersonaId);
        }

        public virtual void Read(BinaryReader reader)
        {
            this.Rank = reader.ReadInt32();
            this.PersonaId = BinarySerializationUtil.ReadString(reader);
        }

        /// <summary>
        /// Must match the FriendRankData case in BinarySerializationFactory.CreateInstance.
        /// </summary>
        public virtual int TypeCode {get{return 1002;}}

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
                        // Names are upper-cased so "rank", "Rank" and "RANK" all match.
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
                case "RANK":
                    // Advances from the property name to the value token.
                    reader.Read();
                    // Convert accepts the long that Json.NET gives for integers, as well as
                    // numeric strings. A JSON null becomes 0, and a value outside the Int32 range
                    // throws OverflowException.
                    this.Rank = Convert.ToInt32(reader.Value);
                    break;
                case "PERSONAID":
                    reader.Read();
                    this.PersonaId = ReaderUtil.ReadString(reader, converters);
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
            // Rank is always written, because an int cannot be null; PersonaId is left out when
            // null and then stays null on the way back in.
            writer.WritePropertyName("Rank");
            writer.WriteValue(this.Rank);

            if (this.PersonaId != null)
            {
                writer.WritePropertyName("PersonaId");
                writer.WriteValue(this.PersonaId);
            }
        }

        /// <summary>
        /// Sorts ascending by Rank, then by ordinal PersonaId, and a null PersonaId sorts before
        /// any string. For example, (2, "b") against (2, "a") is positive. other must be non-null.
        /// </summary>
        public int CompareTo(FriendRankData other)
        {
            int rankResult = this.Rank.CompareTo(other.Rank);
            if (rankResult != 0)
            {
                return rankResult;
            }

            return string.CompareOrdinal(this.PersonaId, other.PersonaId);
        }
    }
}
