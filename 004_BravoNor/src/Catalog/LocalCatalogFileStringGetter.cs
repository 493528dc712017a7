/*
 * Reads the stored catalog file and reports the result through the callback before GetString
 * returns.
 */
namespace BravoNor.Catalog
{
    using BravoNor.Core.Utilities;
    using BravoNor.Application;

    public class LocalCatalogFileStringGetter : AsyncStringGetter
    {
        [Inject] public FilePaths FilePaths { private get; set; }
        [Inject] public IFileReader FileReader { private get; set; }


        public void GetString(System.Action<bool, string> onCompletion)
        {
            string path = FilePaths.GetStoredCatalogPath();
            string fileAsString = FileReader.ReadFile(path);
            // A null or empty read counts as failure, but the text is still passed along.
            bool succeeded = !string.IsNullOrEmpty(fileAsString);
            onCompletion(succeeded, fileAsString);
        }
    }
}
