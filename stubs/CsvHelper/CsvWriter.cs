// Stand-in for CsvHelper 2.x's CsvWriter: owns the text writer it writes CSV to (the project writes no records).
using System.IO;
using CsvHelper.Configuration;

namespace CsvHelper
{
    public class CsvWriter : ICsvWriter
    {
        private TextWriter writer;

        public CsvWriter(TextWriter writer, CsvConfiguration configuration)
        {
            this.writer = writer;
        }

        /// <summary>Flushes and closes the text writer.</summary>
        public void Dispose()
        {
            if (writer != null)
            {
                writer.Flush();
                writer.Dispose();
                writer = null;
            }
        }
    }
}
