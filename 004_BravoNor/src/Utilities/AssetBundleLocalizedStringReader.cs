/*
 * Builds a key-to-text map from CSV content. The injected StringLoader fetches the raw text for a
 * path, and a CSV reader over that string then copies each row's first two fields into a new
 * dictionary.
 */
using BravoNor.Game;
using System.Collections.Generic;
using BravoNor.Utilities;

namespace BravoNor.Utilities
{
    public class AssetBundleLocalizedStringReader: LocalizedStringReader
    {
        [Inject]
        public StringLoader StringLoader { private get; set; }

        [Inject]
        public CsvUtilFactory CsvUtilFactory { private get; set; }

        public virtual Dictionary<string, string> ReadStrings(string assetPath) {
            string text = StringLoader.Load(assetPath);
            Dictionary<string, string> stringMap = new Dictionary<string, string>();
            PopulateStringMap(text, stringMap);

            return stringMap;
        }

        /// <summary>
        /// Rows are read until Read returns false. A repeated key keeps the last row's value,
        /// because the indexer assigns rather than adds.
        /// </summary>
        private void PopulateStringMap(string text, IDictionary<string, string> stringMap) {
            using (CsvHelper.ICsvReader csvReader = CsvUtilFactory.CreateCsvStringReader(text)) {
                while (csvReader.Read()) {
                    string key = csvReader.GetField<string>(0);
                    string value = csvReader.GetField<string>(1);
                    stringMap[key] = value.Replace("\r", string.Empty); // These carriage returns are from windows line endings. Need to remove for webgl support.
                }
            }
        }
    }
}
