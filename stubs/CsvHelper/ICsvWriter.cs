// Stand-in for CsvHelper 2.x's ICsvWriter: writes CSV to a text writer.
using System;

namespace CsvHelper
{
    public interface ICsvWriter : IDisposable
    {
    }
}
