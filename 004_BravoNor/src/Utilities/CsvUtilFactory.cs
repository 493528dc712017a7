/*
 * Creates CsvHelper readers and writers for files through the FileSystem abstraction, or a reader
 * for in-memory text. Each one is built with HasHeaderRecord off, so the first row is read or
 * written as ordinary data.
 */
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace BravoNor.Utilities
{

    public class CsvUtilFactory
    {
        /// <summary>
        /// Builds a usable instance outside dependency injection by filling FileSystem by hand;
        /// injected instances get it through the Inject property.
        /// </summary>
        public static CsvUtilFactory GetInstance()
        {
            var instance = new CsvUtilFactory();
            instance.FileSystem = FileSystemImpl.GetInstance();
            return instance;
        }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        public virtual ICsvWriter CreateCsvWriter(string path)
        {
            TextWriter fileWriter = FileSystem.CreateFileWriter(path);
            return new CsvWriter(fileWriter, GetConfiguration());
        }

        public virtual ICsvReader CreateCsvReader(string path)
        {
            TextReader fileReader = FileSystem.CreateFileReader(path);
            return new CsvReader(fileReader, GetConfiguration());
        }
        
        public virtual ICsvReader CreateCsvStringReader(string text)
        {
            StringReader textReader = new StringReader(text);
            return new CsvReader(textReader, GetConfiguration());
        }

        private CsvConfiguration GetConfiguration()
        {
            return new CsvConfiguration { HasHeaderRecord = false };
        }

    }
}
