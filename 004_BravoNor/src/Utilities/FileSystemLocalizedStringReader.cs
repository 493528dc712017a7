/*
 * Reads a two-column CSV file from disk into a dictionary keyed by the first column. ReadStrings
 * first checks that the file exists, then passes the path to a CSV reader from the factory, which
 * fills the map row by row.
 */
using BravoNor.Common;
using System;
using System.Collections.Generic;
using BravoNor.Utilities;

namespace BravoNor.Utilities
{
    public class FileSystemLocalizedStringReader: LocalizedStringReader
    {
        [Inject]
        public FileSystem FileSystem { private get; set; }

        [Inject]
        public CsvUtilFactory CsvUtilFactory { private get; set; }

        /// <summary>
        /// Builds an instance without injection by filling both dependencies from their static
        /// GetInstance methods.
        /// </summary>
        public static FileSystemLocalizedStringReader GetInstance()
        {
            return new FileSystemLocalizedStringReader()
            {
                FileSystem = FileSystemImpl.GetInstance(),
                CsvUtilFactory = CsvUtilFactory.GetInstance()
            };
        }

        public virtual Dictionary<string, string> ReadStrings(string filePath) {
            // A missing file throws here, with the path in the message, instead of returning an
            // empty map.
            if (!FileSystem.FileExists(filePath)) {
                throw new ArgumentException("No localized string file at " + filePath);
            }

            Dictionary<string, string> stringMap = new Dictionary<string, string>();
            PopulateStringMap(filePath, stringMap);

            return stringMap;
        }

        private void PopulateStringMap(string filePath, IDictionary<string, string> stringMap) {
            using (CsvHelper.ICsvReader csvReader = CsvUtilFactory.CreateCsvReader(filePath)) {
                // Rows are consumed until Read returns false. A repeated key overwrites the
                // earlier value, so the last row for a key wins.
                while (csvReader.Read()) {
                    string key = csvReader.GetField<string>(0);
                    string value = csvReader.GetField<string>(1);
                    stringMap[key] = value.Replace("\r", string.Empty); // These carriage returns are from windows line endings. Need to remove for webgl support.
                }
            }
        }
    }
}
