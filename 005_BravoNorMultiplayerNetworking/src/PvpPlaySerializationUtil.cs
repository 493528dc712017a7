using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Reads the base64 protobuf payload of a received message; PvPGameConnectorImpl writes it.
    /// </summary>
    public class PvpPlaySerializationUtil
    {
        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }

        /// <summary>
        /// Throws when the payload is missing, not base64 or not a T.
        /// </summary>
        public virtual T Deserialize<T>(Dictionary<string, object> data) where T : new()
        {
            var payload = new JsonValueProvider(data).GetValue<string>(PvPDataKey.Play);
            if (string.IsNullOrEmpty(payload))
            {
                throw new ArgumentException("message has no payload under \"" + PvPDataKey.Play + "\"");
            }
            var bytes = Convert.FromBase64String(payload);
            return SerializationPlatform.Deserialize(bytes, new T());
        }
    }
}
