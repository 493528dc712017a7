// Stand-in for CsvHelper 2.x's ICsvReaderRow: the fields of the record a reader is on.
namespace CsvHelper
{
    public interface ICsvReaderRow
    {
        string GetField(int index);

        T GetField<T>(int index);
    }
}
