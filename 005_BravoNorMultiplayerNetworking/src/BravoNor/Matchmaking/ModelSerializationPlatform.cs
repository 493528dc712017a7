/*
 * Adapts a protobuf-net TypeModel to ISerializationPlatform: objects are written to an in-memory
 * stream and returned as a byte array, and byte arrays are read back through the same model.
 */
using System.IO;
using ProtoBuf.Meta;
using BravoNor.Engine.Dtos;

namespace BravoNor.Matchmaking
{
    public class ModelSerializationPlatform : ISerializationPlatform
    {
        private readonly TypeModel Model;
        public ModelSerializationPlatform(TypeModel model = null) {
            Model = model;
        }

        public byte[] Serialize(object unserialized)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Model.Serialize(stream, unserialized);
                return stream.ToArray();
            }
        }

        public T Deserialize<T>(byte[] bytes, T toFill)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                // The toFill instance goes to the model, which reads the bytes into it when one is
                // given, and typeof(T) tells the model which type to build.
                return (T)Model.Deserialize(stream, toFill, typeof(T));
            }
        }

        public object Deserialize(byte[] bytes, object toFill, System.Type type)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return Model.Deserialize(stream, toFill, type);
            }
        }
    }
}
