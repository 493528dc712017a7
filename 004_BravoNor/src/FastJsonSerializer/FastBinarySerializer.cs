/*
 * Entry points for binary serialization of classes that implement IBinarySerializable. The
 * deserializers wrap a byte array or stream in a BinaryReader, and the serializer writes to a file
 * through a BinaryWriter. Both paths hand the actual work to BinarySerializationUtil. The file
 * also declares an attribute that carries a deserializer signature, an attribute that marks
 * members to ignore, and an exception type for binary serialization errors.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace FastJsonSerializer {
    /// <summary>
    /// AllowMultiple is false, so each class, interface, property or field can carry at most one
    /// signature.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Interface|AttributeTargets.Property|AttributeTargets.Field,AllowMultiple=false)]
    public sealed class DeserializerAttribute : Attribute {
        public DeserializerAttribute(string signature) {
            Signature = signature;
        }
        public string Signature {
            get;
            private set;
        }
    }
    [AttributeUsage(AttributeTargets.Property|AttributeTargets.Field,AllowMultiple=false)]
    public sealed class FastDeserializerIgnoreAttribute : Attribute {
        }
    public static class FastBinaryDeserializer {
        /// <summary>
        /// A null array returns null instead of throwing. The memory stream and reader are disposed
        /// once the object is read.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes) where T : class, IBinarySerializable {
            if (bytes == null) {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream(bytes)) {
                using (BinaryReader reader = new BinaryReader(memoryStream)) {
                    return Deserialize<T>(reader);
                }
            }
        }
        private static T Deserialize<T>(BinaryReader reader) where T : class, IBinarySerializable {
            return BinarySerializationUtil.ReadObject<T>(reader);
        }
        /// <summary>
        /// Disposing the BinaryReader also closes the stream passed in, so the caller cannot keep
        /// using it afterwards.
        /// </summary>
        public static T Deserialize<T>(Stream stream) where T : class, IBinarySerializable {
            using (BinaryReader reader = new BinaryReader(stream)) {
                return Deserialize<T>(reader);
            }
        }
    }
    public static class FastBinarySerializer {
        /// <summary>
        /// The default FileMode.OpenOrCreate opens an existing file without truncating it. When the
        /// new data is shorter than the old file, the bytes past its end stay in place.
        /// </summary>
        public static void Serialize<T>(string filePath, T data, FileMode fileMode = FileMode.OpenOrCreate, FileAccess fileAccess=FileAccess.Write) where T : class, IBinarySerializable {
            using (FileStream outputStream = new FileStream(filePath, fileMode, fileAccess)) {
                using (BinaryWriter writer = new BinaryWriter(outputStream)) {
                    BinarySerializationUtil.WriteObject(writer, data);
                }
            }
        }
    }
    public class BinarySerializationException : Exception {
        public BinarySerializationException() {
        }
        public BinarySerializationException(string message) : base(message) {
        }
        public BinarySerializationException(string message, Exception inner) : base(message, inner) {
        }
    }
}
