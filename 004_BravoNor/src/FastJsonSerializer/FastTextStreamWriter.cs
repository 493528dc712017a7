namespace FastJsonSerializer
{
    using System.IO;
    using System.Text;

    /// <summary>
    /// A really simple and fast stream writer optimized for writing in-memory json byte arrays.
    /// </summary>
    internal sealed class FastTextStreamWriter : StreamWriter
    {
        /// <summary>
        /// The DoubleConverter we maintain to convert doubles into strings, optimized for JSON "" removed style buffer writes.
        /// </summary>
        private readonly FastDoubleToString DoubleConverter;

        /// <summary>
        /// The IntConverter we maintain to convert longs/ints into strings, optimized for JSON "" removed style buffer writes.
        /// </summary>
        private readonly FastIntToString IntConverter;

        /// <summary>
        /// Every constructor creates its own converters, because their buffers are reused on each
        /// write and cannot be shared between writers.
        /// </summary>
        public FastTextStreamWriter(Stream stream) : base(stream)
        {
            this.DoubleConverter = new FastDoubleToString();
            this.IntConverter = new FastIntToString();
        }

        public FastTextStreamWriter(Stream stream, Encoding encoding) : base(stream, encoding)
        {
            this.DoubleConverter = new FastDoubleToString();
            this.IntConverter = new FastIntToString();
        }

        public FastTextStreamWriter(Stream stream, Encoding encoding, int bufferSize) : base(stream, encoding, bufferSize)
        {
            this.DoubleConverter = new FastDoubleToString();
            this.IntConverter = new FastIntToString();
        }

        public override void Write(double value)
        {
            char[] buffer;
            int len;
            this.DoubleConverter.ToCharArray(value, out buffer, out len);
            // Writes only the first len chars of the converter's shared buffer; the buffer is
            // overwritten by the next numeric write.
            this.Write(buffer, 0, len);
        }

        public override void Write(int value)
        {
            char[] buffer;
            int len;
            this.IntConverter.ToCharArray(value, out buffer, out len);
            this.Write(buffer, 0, len);
        }

        public override void Write(long value)
        {
            char[] buffer;
            int len;
            this.IntConverter.ToCharArray(value, out buffer, out len);
            this.Write(buffer, 0, len);
        }

        /// <summary>
        /// Floats are widened to double and formatted by the same converter as doubles.
        /// </summary>
        public override void Write(float value)
        {
            char[] buffer;
            int len;
            this.DoubleConverter.ToCharArray(value, out buffer, out len);
            this.Write(buffer, 0, len);
        }

        /// <summary>
        /// Each numeric overload calls the matching converter overload so unsigned values are never
        /// treated as negative.
        /// </summary>
        public override void Write(uint value)
        {
            char[] buffer;
            int len;
            this.IntConverter.ToCharArray(value, out buffer, out len);
            this.Write(buffer, 0, len);
        }

        public override void Write(ulong value)
        {
            char[] buffer;
            int len;
            this.IntConverter.ToCharArray(value, out buffer, out len);
            this.Write(buffer, 0, len);
        }
    }
}
