// Stand-in for CsvHelper 2.x's CsvHelper.Configuration.CsvConfiguration: the settings a reader or writer shares.
namespace CsvHelper.Configuration
{
    public class CsvConfiguration
    {
        /// <summary>When true (the default) the first record is the header row and not handed out as data.</summary>
        public bool HasHeaderRecord { get; set; } = true;
    }
}
