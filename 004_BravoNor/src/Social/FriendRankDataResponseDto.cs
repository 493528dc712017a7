/*
 * Reads a JSON object into a list of FriendRankData by stepping through its tokens one at a time.
 * Deserialize walks the object's properties and passes each name, upper-cased, to
 * DeserializeProperty. Subclasses can override that method to handle more fields, and unhandled
 * properties are skipped with their values.
 */
using System;
using System.Collections.Generic;
using FastJsonSerializer;
using Newtonsoft.Json;
using BravoNor.Social;

namespace BravoNor.Social
{
    public class FriendRankDataResponseDto : IFastJsonDeserializable
    {
        public List<FriendRankData> RankData = new List<FriendRankData>();

        public virtual object Deserialize(JsonReader reader, JsonConverters converters = null)
        {
            // A reader that has not been advanced yet is moved onto its first token, so both a
            // fresh reader and one already sitting on the object's start are accepted.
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
                        // Upper-casing makes matching case-insensitive, so both rankData and
                        // RankData become RANKDATA.
                        string propertyName = ((string)reader.Value).ToUpper();
                        bool handled = DeserializeProperty(propertyName, reader, converters);
                        if (!handled)
                        {
                            reader.Skip();
                        }
                        break;
                    case JsonToken.EndObject:
                        // Nested objects are consumed by Skip or PopulateList, so the EndObject
                        // seen here closes this object.
                        return this;
                    case JsonToken.Comment:
                        continue;
                    default:
                        // Any other token at this level, such as a bare value, is rejected with
                        // its position in the source.
                        throw new JsonSerializationException(string.Format("Unexpected token when deserializing object: {0}. {1}", reader.TokenType, ReaderUtil.GetPositionInSource(reader)));
                }
            }
            // Input that runs out before the closing brace is an error rather than a partial
            // result.
            throw new JsonSerializationException("Unexpected end when deserializing object.");
        }

        protected virtual bool DeserializeProperty(string propertyName, JsonReader reader, JsonConverters converters)
        {
            switch (propertyName)
            {
                case "RANKDATA":
                    // Moves from the property name onto its value before populating; the current
                    // RankData list is passed in, and the returned list replaces the field.
                    reader.Read();
                    RankData = ReaderUtil.PopulateList<FriendRankData>(reader, converters, RankData);
                    break;
                default:
                    return false;
            }
            return true;
        }
    }
}
