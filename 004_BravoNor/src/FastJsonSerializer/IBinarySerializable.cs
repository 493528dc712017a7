namespace FastJsonSerializer
{
    using System.IO;

    /// <summary>
    /// An object that writes and reads its own fields in binary. TypeCode is written before the
    /// fields, so BinarySerializationUtil can pick the class to construct when reading.
    /// </summary>
    public interface IBinarySerializable
    {
        void Write(BinaryWriter writer);

        void Read(BinaryReader reader);

        int TypeCode { get; }
    }
}
