/*
 * Serializes objects to JSON. Types implementing IFastJsonSerializable write themselves, and every
 * other object goes through one shared default Newtonsoft serializer. Both the string and byte
 * outputs are produced by SerializeUtf8, which writes into a memory stream through the custom text
 * writer and JSON writer.
 */
namespace FastJsonSerializer
{
    using Newtonsoft.Json;
    using System.IO;
    using System.Text;

    public static class FastJsonSerializer
    {
        /// <summary>
        /// 0x80 is the memory stream's initial capacity in bytes, and the stream grows past it as
        /// needed.
        /// </summary>
        private const int MEMORY_STREAM_CAPCITY = 0x80;
        /// <summary>
        /// false means no byte order mark is written, so the bytes start directly with the JSON
        /// text.
        /// </summary>
        private static readonly UTF8Encoding Utf8NoBom = new UTF8Encoding(false);
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(null);

        public static void Serialize(object obj, JsonWriter writer)
        {
            IFastJsonSerializable fastObject = obj as IFastJsonSerializable;
            if (fastObject != null)
            {
                // The object writes its own JSON to the given writer; the Newtonsoft serializer is
                // not involved.
                fastObject.Serialize(writer);
            }
            else
            {
                Serializer.Serialize(writer, obj);
            }
        }

        public static string Serialize(object obj)
        {
            byte[] buffer = SerializeUtf8(obj);
            
            return Encoding.UTF8.GetString(buffer);
        }

        public static byte[] SerializeUtf8(object obj)
        {
            using (MemoryStream stream = new MemoryStream(MEMORY_STREAM_CAPCITY))
            {
                using (TextWriter textWriter = new FastTextStreamWriter(stream, Utf8NoBom))
                {
                    using (JsonWriter writer = new FastJsonWriter(textWriter))
                    {
                        Serialize(obj, writer);
                        // Flushing before ToArray moves buffered text into the stream. Without it,
                        // the array could be missing trailing characters.
                        textWriter.Flush();

                        return stream.ToArray();
                    }
                }
            }
        }
    }
}
