// Stand-in for CsvHelper 2.x's ICsvReader: reads CSV records one at a time.
using System;

namespace CsvHelper
{
    public interface ICsvReader : ICsvReaderRow, IDisposable
    {
        /// <summary>Moves to the next record; false at the end of the text.</summary>
        bool Read();
    }
}
