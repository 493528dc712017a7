/*
 * Writes a list of persona id strings as one JSON object for the fast serializer.
 */
using System.Collections.Generic;
using FastJsonSerializer;
using Newtonsoft.Json;
using BravoNor.Social;

namespace BravoNor.Social
{
    public class FriendRankDataDto : IFastJsonSerializable
    {
        public List<string> PersonaIds = new List<string>();

        /// <summary>
        /// Serialize supplies the surrounding braces, and subclasses can override
        /// SerializeProperties to add fields inside them.
        /// </summary>
        public virtual void Serialize(JsonWriter writer)
        {
            writer.WriteStartObject();
            SerializeProperties(writer);
            writer.WriteEndObject();
        }

        protected virtual void SerializeProperties(JsonWriter writer)
        {
            // A null list omits the PersonaIds property entirely, while an empty list writes an
            // empty array.
            if (PersonaIds != null)
            {
                writer.WritePropertyName("PersonaIds");
                writer.WriteStartArray();
                foreach (string str in PersonaIds)
                {
                    writer.WriteValue(str);
                }
                writer.WriteEndArray();
            }
        }
    }
}
