/*
 * Holds two strings, Ex and Bn, and converts them to and from a binary stream and JSON for
 * AssetPathsManifest, which stores one per resource path. The binary form writes the two strings
 * in a fixed order, each behind a null marker. The JSON form reads and writes the two fields by
 * name.
 */
using System;
using FastJsonSerializer;
using Newtonsoft.Json;

namespace BravoNor.Common
{
    public class BundleInfo : IBinarySerializable, IFastJsonDeserializable, IFastJsonSerializable
    {
        public string Ex;
        public string Bn;

        /// <summary>
        /// Ex is written before Bn; Read must keep the same order, or the two values swap.
        /// </summary>
        public virtual void Write(System.IO.BinaryWriter writer)
        {
            FastJsonSerializer.BinarySerializationUtil.WriteString(writer, Ex);
            FastJsonSerializer.BinarySerializationUtil.WriteString(writer, Bn);
        }

        public virtual void Read(System.IO.BinaryReader reader)
        {
            Ex = FastJsonSerializer.BinarySerializationUtil.ReadString(reader);
            Bn = FastJsonSerializer.BinarySerializationUtil.ReadString(reader);
        }

        public virtual int TypeCode
        {
            // Must match the BundleInfo case in BinarySerializationFactory.CreateInstance so that
            // ReadObject<BundleInfo> can rebuild the object.
            get{return 1000;}
        }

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
                        // Upper-casing lets "ex", "Ex" and "EX" all match the same case.
                        string propertyName = ((string)reader.Value).ToUpper();
                        if (!DeserializeProperty(propertyName, reader, converters))
                        {
                            // Unknown properties are skipped with their whole value.
                            reader.Skip();
                        }
                        break;
                    case JsonToken.EndObject:
                        // Returning at the object's own EndObject leaves the reader there, so a
                        // caller that reads a containing object can carry on from that point.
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
                case "EX":
                    // Moves onto the value token before reading the string.
                    reader.Read();
                    Ex = FastJsonSerializer.ReaderUtil.ReadString(reader, converters);
                    break;
                case "BN":
                    reader.Read();
                    Bn = FastJsonSerializer.ReaderUtil.ReadString(reader, converters);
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
            // Null fields are left out, and a field missing from the JSON stays null after
            // Deserialize, so null values survive a round trip.
            if (Ex != null)
            {
                writer.WritePropertyName("Ex");
                writer.WriteValue(Ex);
            }
            
            if (Bn != null)
            {
                writer.WritePropertyName("Bn");
                writer.WriteValue(Bn);
            }
        }
    }
}
