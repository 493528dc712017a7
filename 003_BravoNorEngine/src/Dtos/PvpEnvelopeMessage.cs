/*
 * Message wrapper: two string type tags plus the payload as raw bytes.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
    [ExcludeFromCodeCoverage]
    public class PvpEnvelopeMessage
    {
        public string Type;
        public string DataType;
        public byte[] Data;
    }
}
