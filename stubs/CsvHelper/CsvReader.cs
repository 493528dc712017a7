// Stand-in for CsvHelper 2.x's CsvReader: reads RFC 4180 CSV from a text reader. Fields are separated by commas,
// records by line ends (\n, \r\n or \r); a field in double quotes may hold commas, line ends and "" for a quote.
// Blank lines are skipped. With HasHeaderRecord the first record is the header and is not returned by Read.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using CsvHelper.Configuration;

namespace CsvHelper
{
    public class CsvReader : ICsvReader
    {
        private TextReader reader;
        private readonly CsvConfiguration configuration;
        private bool headerRead;
        private string[] record;
        private int row;

        public CsvReader(TextReader reader, CsvConfiguration configuration)
        {
            this.reader = reader;
            this.configuration = configuration ?? new CsvConfiguration();
        }

        public bool Read()
        {
            if (reader == null)
            {
                throw new ObjectDisposedException(nameof(CsvReader));
            }
            if (configuration.HasHeaderRecord && !headerRead)
            {
                headerRead = true;
                ReadRecord();
            }
            record = ReadRecord();
            return record != null;
        }

        public string GetField(int index)
        {
            if (record == null)
            {
                throw new InvalidOperationException("No record: call Read() first and check that it returned true.");
            }
            if (index < 0 || index >= record.Length)
            {
                throw new InvalidDataException(string.Format(
                    "Field {0} is missing from record {1}, which has {2} field(s).", index, row, record.Length));
            }
            return record[index];
        }

        public T GetField<T>(int index)
        {
            string field = GetField(index);
            if (typeof(T) == typeof(string))
            {
                return (T)(object)field;
            }
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, field);
        }

        /// <summary>The fields of the next non-blank line (a quoted field may span lines); null at the end.</summary>
        private string[] ReadRecord()
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            bool started = false;
            int c;
            while ((c = reader.Read()) != -1)
            {
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append((char)c);
                    }
                    else if (reader.Peek() == '"')
                    {
                        field.Append((char)reader.Read());
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && reader.Peek() == '\n')
                    {
                        reader.Read();
                    }
                    if (started)
                    {
                        break;
                    }
                    // A blank line: keep looking for a record.
                    continue;
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append((char)c);
                }
                started = true;
            }
            if (!started)
            {
                return null;
            }
            fields.Add(field.ToString());
            row++;
            return fields.ToArray();
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
