/*
 * Holds the scheme prefix used to build local file URIs.
 */
namespace BravoNor.Utilities
{
    public class URIScheme
    {
        public const string FILE = "file://";
    }
}
