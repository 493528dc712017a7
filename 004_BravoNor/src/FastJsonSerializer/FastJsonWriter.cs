namespace FastJsonSerializer
{
    using Newtonsoft.Json;
    using System.IO;

    /// <summary>
    /// Overrides number writes to send raw values to the wrapped TextWriter, whose fast overloads
    /// avoid per-number string allocation.
    /// </summary>
    internal sealed class FastJsonWriter : JsonTextWriter
    {
        /// <summary>
        /// StreamWriter that we maintain for this class.
        /// We need to maintain writer here since base.writer is a private member.
        /// </summary>
        private readonly TextWriter Writer;

        // constructor parameters are just pass-through parameters
        public FastJsonWriter(TextWriter writer) : base(writer)
        {
            // Kept because the base class does not expose its writer to subclasses.
            this.Writer = writer;
        }

        public override void WriteValue(int value)
        {
            // SetWriteState must run first so the base writer emits any pending separator or
            // property colon and tracks state before the value text.
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write(value);
        }

        public override void WriteValue(uint value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write(value);
        }

        public override void WriteValue(long value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write(value);
        }

        public override void WriteValue(ulong value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write(value);
        }

        public override void WriteValue(float value)
        {
            this.SetWriteState(JsonToken.Float, null);
            this.Writer.Write(value);
        }

        public override void WriteValue(double value)
        {
            this.SetWriteState(JsonToken.Float, null);
            this.Writer.Write(value);
        }

        public override void WriteValue(short value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            // Small integer types widen to int so they reach the allocation-free int overload.
            this.Writer.Write((int)value);
        }

        public override void WriteValue(ushort value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write((int)value);
        }

        public override void WriteValue(byte value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write((int)value);
        }

        public override void WriteValue(sbyte value)
        {
            this.SetWriteState(JsonToken.Integer, null);
            this.Writer.Write((int)value);
        }
    }
}
