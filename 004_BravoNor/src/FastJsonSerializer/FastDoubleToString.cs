namespace FastJsonSerializer
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Converts floating-point numbers to their shortest round-trip text in one reusable buffer, so
    /// each call overwrites the previous result (same contract as FastIntToString).
    /// </summary>
    public sealed class FastDoubleToString
    {
        /// <summary>
        /// 64 chars hold the longest round-trip form of a double (17 digits, sign, point and
        /// exponent).
        /// </summary>
        private readonly char[] Array = new char[64];

        public FastDoubleToString()
        {
        }

        public void ToCharArray(double value, out char[] buffer, out int len)
        {
            buffer = this.Array;
            if (!value.TryFormat(this.Array, out len, "R", CultureInfo.InvariantCulture))
            {
                string text = value.ToString("R", CultureInfo.InvariantCulture);
                buffer = text.ToCharArray();
                len = buffer.Length;
            }
        }

        public string ToString(double value)
        {
            char[] array;
            int count;
            this.ToCharArray(value, out array, out count);
            return new string(array, 0, count);
        }
    }
}
