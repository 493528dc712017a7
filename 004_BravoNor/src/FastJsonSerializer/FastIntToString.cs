namespace FastJsonSerializer
{
    using System;

    /// <summary>
    /// Converts whole numbers to decimal digits in one reusable 64-char buffer, so each call
    /// overwrites the previous result and one instance must not be shared across threads or callers
    /// that still hold a returned buffer.
    /// </summary>
    public sealed class FastIntToString
    {
        /// <summary>
        /// 64 chars is more than enough: the longest output is a sign plus 20 digits of
        /// ulong.MaxValue.
        /// </summary>
        private readonly char[] Array = new char[64];

        public FastIntToString()
        {
        }

        /// <summary>
        /// Converts value into the given buffer. It is the caller's responsibility to ensure the value of 'bufferIndex'.
        /// This function will not check bounds.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="bufferIndex"></param>
        private static int ToArrayInternal(uint value, char[] buffer, int bufferIndex)
        {
            // Zero needs its own case because the digit-count loop below would otherwise give a
            // length of one with no digit written in a way the caller expects; returns length 1.
            if (value == 0)
            {
                buffer[bufferIndex] = '0';
                return 1;
            }

            // First count digits so the second loop can fill from the last position backwards,
            // e.g. 407 gives len 3 and writes '7','0','4' into indices 2,1,0.
            int len = 1;
            for (uint num2 = value / 10; num2 > 0; num2 = num2 / 10)
            {
                len++;
            }

            for (int i = len - 1; i >= 0; i--)
            {
                // 0x30 is '0', so adding the remainder yields the ASCII digit.
                buffer[bufferIndex + i] = (char)(0x30 + (value % 10));
                value = value / 10;
            }

            return len;
        }

        /// <summary>
        /// Converts value into the given buffer. It is the caller's responsibility to ensure the value of 'bufferIndex'.
        /// This function will not check bounds.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="bufferIndex"></param>
        private static int ToArrayInternal(ulong value, char[] buffer, int bufferIndex)
        {
            if (value == 0)
            {
                buffer[bufferIndex] = '0';
                return 1;
            }

            int len = 1;
            for (ulong num2 = value / 10; num2 > 0; num2 = num2 / 10)
            {
                len++;
            }

            for (int i = len - 1; i >= 0; i--)
            {
                buffer[bufferIndex + i] = (char)(0x30 + (value % 10));
                value /= 10;
            }

            return len;
        }

        /// <summary>
        /// Converts value into a char array.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="len"></param>
        public void ToCharArray(uint value, out char[] buffer, out int len)
        {
            // The returned buffer is the shared internal array; only the first len chars are
            // valid.
            buffer = this.Array;
            len = ToArrayInternal(value, this.Array, 0);
        }

        /// <summary>
        /// Converts value into a char array.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="len"></param>
        public void ToCharArray(int value, out char[] buffer, out int len)
        {
            buffer = this.Array;
            // Negative values write '-' at index 0 and the digits from index 1, so len includes
            // the sign: -42 gives "-42", len 3.
            if (value < 0)
            {
                this.Array[0] = '-';
                // Negating int.MinValue overflows back to itself in unchecked code, but casting
                // that to uint gives 2147483648, so the digits still come out right.
                len = 1 + ToArrayInternal((uint)-value, this.Array, 1);
            }
            else
            {
                len = ToArrayInternal((uint)value, this.Array, 0);
            }
        }

        /// <summary>
        /// Converts value into a char array.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="len"></param>
        public void ToCharArray(ulong value, out char[] buffer, out int len)
        {
            buffer = this.Array;
            len = ToArrayInternal(value, this.Array, 0);
        }

        /// <summary>
        /// Converts value into a char array.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="len"></param>
        public void ToCharArray(long value, out char[] buffer, out int len)
        {
            buffer = this.Array;
            if (value < 0)
            {
                this.Array[0] = '-';
                // Same reasoning as the int case: (ulong)-long.MinValue yields
                // 9223372036854775808.
                len = 1 + ToArrayInternal((ulong)-value, this.Array, 1);
            }
            else
            {
                len = ToArrayInternal((ulong)value, this.Array, 0);
            }
        }

        public string ToString(uint value)
        {
            char[] array;
            int count;
            this.ToCharArray(value, out array, out count);
            // Copies the digits out, so the string stays valid after the shared buffer is reused.
            return new string(array, 0, count);
        }

        public string ToString(int value)
        {
            char[] array;
            int count;
            this.ToCharArray(value, out array, out count);
            return new string(array, 0, count);
        }

        public string ToString(ulong value)
        {
            char[] array;
            int count;
            this.ToCharArray(value, out array, out count);
            return new string(array, 0, count);
        }

        public string ToString(long value)
        {
            char[] array;
            int count;
            this.ToCharArray(value, out array, out count);
            return new string(array, 0, count);
        }
    }
}
